/*
 * Carries a UserId struct at tag 0 and a long lToUid at tag 1; WriteTo, ReadFrom and Display each
 * handle both fields in that tag order.
 */
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    public sealed class BadgeInfoListReq : JceStruct
    {
        /// <summary>
        /// Null on a new instance until assigned; WriteTo casts it to JceStruct to select the
        /// struct overload.
        /// </summary>
        public UserId tUserId { get; set; }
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
            _os.Write(this.lToUid, 1);
        }

        /// <summary>
        /// Both reads pass false, so neither tag is marked required, and the current values are
        /// passed in.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.lToUid = _is.Read(this.lToUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tUserId, "tUserId");
            _ds.Display(this.lToUid, "lToUid");
        }
    }

}
