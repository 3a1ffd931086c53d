/*
 * Request for an hourly rank, carried as a JCE struct with a UserId at tag 0 and lPid at tag 1.
 * WriteTo and ReadFrom share this tag map.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 颜值小时榜请求
    /// </summary>
    public sealed class GetYanZhiHourRankReq : JceStruct
    {
        /// <summary>
        /// Null until assigned, because default! only hides the nullable warning.
        /// </summary>
        public UserId tId { get; set; } = default!;
        private long _lPid;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tId is passed to Read, and the result is cast back to UserId.
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
}
