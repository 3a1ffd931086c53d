/*
 * Request message holding a nested UserId under tag 0 and a target uid under tag 1, with WriteTo,
 * ReadFrom and Display walking the two fields in the same tag order.
 */
namespace ZENTERIX
{
    /// <summary>
    /// TrialFansBadgeInfoListReq 获取相应主播试戴牌子信息
    /// </summary>
    using System.Text;
    using Wup.Jce;

    public sealed class TrialFansBadgeInfoListReq : JceStruct
    {

        /// <summary>
        /// Null on a new instance; it is read back with a cast from the object that the stream
        /// returns.
        /// </summary>
        public ZENTERIX.UserId tUserId
        {
            get;
            set;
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
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lToUid, 1);
        }
        /// <summary>
        /// Tags 0 and 1 here must match the ones WriteTo uses for the same fields.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (ZENTERIX.UserId)_is.Read(this.tUserId, 0, false);
            this.lToUid = _is.Read(this.lToUid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lToUid, "lToUid");
        }
    }


}
