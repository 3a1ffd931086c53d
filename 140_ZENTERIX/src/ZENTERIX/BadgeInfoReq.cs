/*
 * Carries a UserId struct and two longs, lPid and lToUid, under tags 0, 1 and 2. WriteTo, ReadFrom
 * and Display handle the fields in that same order.
 */
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    public sealed class BadgeInfoReq : JceStruct
    {
        /// <summary>
        /// Null on a new instance. It is written at tag 0 through the JceStruct overload and read
        /// back with Read&lt;UserId&gt;.
        /// </summary>
        public UserId tUserId { get; set; }
        private long _lPid;
        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }
        private long _lToUid;
        public long lToUid
        {
            get
            {
                return this._lToUid;
            }
            set
            {
                this._lToUid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tUserId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lToUid, 2);
        }

        /// <summary>
        /// Each read passes the field's current value and false, so no tag is marked required; the
        /// returned value replaces the field.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lToUid = _is.Read(this.lToUid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tUserId, "tUserId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lToUid, "lToUid");
        }
    }

}
