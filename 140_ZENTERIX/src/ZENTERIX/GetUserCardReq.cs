/*
 * Request for a user card, carried as a JCE struct: a UserId struct at tag 0, lPid at tag 1 and
 * lReqUid at tag 2. ReadFrom decodes the same three tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 获取用户名片请求
    /// </summary>
    public sealed class GetUserCardReq : JceStruct
    {
        /// <summary>
        /// tId is null until assigned, because default! only hides the nullable warning.
        /// </summary>
        public UserId tId { get; set; } = default!;
        private long _lPid;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        private long _lReqUid;
        /// <summary>
        /// 发起请求的用户ID
        /// </summary>
        public long lReqUid
        {
            get { return _lReqUid; }
            set { _lReqUid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The nested UserId goes first at tag 0, followed by the two longs.
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(lReqUid, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tId is passed to Read, and the returned base type is cast back to
            // UserId.
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lReqUid = _is.Read(lReqUid, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(lReqUid, "lReqUid");
        }
    }
}
