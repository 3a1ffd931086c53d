/*
 * Request for VIP tag info, carried as a JCE struct with a UserId at tag 0 and lPid at tag 1.
 * WriteTo and ReadFrom share this tag map.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  获取VIP标签信息请求数据
    /// </summary>
    public sealed class GetVipBarTagReq : JceStruct
    {
        /// <summary>
        /// Null until assigned, because default! only hides the nullable warning.
        /// </summary>
        public UserId tUserId { get; set; } = default!;
        private long _lPid;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tUserId is passed to Read, and the result is cast back to UserId.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lPid, "lPid");
        }
    }
}
