/*
 * Request message naming a badge: a nested UserId (tag 0), a badge id (tag 1), a target uid (tag
 * 2) and a badge type int (tag 3). The write, read and display methods all walk these four tags in
 * order.
 */
namespace ZENTERIX
{
    /// <summary>
    /// UseBadgeReq 使用徽章
    /// </summary>
    using System.Text;
    using Wup.Jce;

    public sealed class UseBadgeReq : JceStruct
    {

        /// <summary>
        /// Null on a new instance; read back through a cast from object.
        /// </summary>
        public ZENTERIX.UserId tUserId
        {
            get;
            set;
        }
        private long _lBadgeId;

        public long lBadgeId
        {
            get
            {
                return _lBadgeId;
            }
            set
            {
                _lBadgeId = value;
            }
        }
        private long _lToUid;

        public long lToUid
        {
            get
            {
                return _lToUid;
            }
            set
            {
                _lToUid = value;
            }
        }
        /// <summary>
        /// Int under tag 3 that starts at 0; nothing here restricts its values.
        /// </summary>
        private int _iBadgeType;

        public int iBadgeType
        {
            get
            {
                return _iBadgeType;
            }
            set
            {
                _iBadgeType = value;
            }
        }
        /// <summary>
        /// All four writes use the two-argument form; this struct has no string field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lBadgeId, 1);
            _os.Write(this.lToUid, 2);
            _os.Write(this.iBadgeType, 3);
        }
        /// <summary>
        /// Tags 0 to 3 here must match those in WriteTo one for one.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (ZENTERIX.UserId)_is.Read(this.tUserId, 0, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
            this.lToUid = _is.Read(this.lToUid, 2, false);
            this.iBadgeType = _is.Read(this.iBadgeType, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.lToUid, "lToUid");
            _ds.Display(this.iBadgeType, "iBadgeType");
        }
    }


}
