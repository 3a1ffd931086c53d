/*
 * Asks for a presenter's level progress. It carries a UserId at tag 0 and a presenter id at tag 1,
 * both serialised and read back as optional JCE fields.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 主播等级进度请求
    ///</summary>
    public sealed class PresenterLevelProgressReq : Wup.Jce.JceStruct
    {
        public UserId? tId { get; set; }

        /// <summary>
        /// 主播id，传入0与tId同
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        /// <summary>
        /// Left at 0 on a new request. Its summary says 0 means the same as tId, but this class
        /// does no such substitution itself.
        /// </summary>
        private long _lPid;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId?)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
}
