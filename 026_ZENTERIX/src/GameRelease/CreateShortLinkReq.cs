/*
 * Request struct that pairs a BizUserId with a long string and three int options. Its tags run 0
 * to 3 and then jump to 11 for iUseCache. tUserId is encoded through BizUserId's own WriteTo and
 * ReadFrom, nested under tag 0.
 */
using System.Text;
using CYLANIA;
using Wup.Jce;

namespace GameRelease
{
    public sealed class CreateShortLinkReq : JceStruct
    {
        public CreateShortLinkReq()
        {
        }

        /// <summary>
        /// tUserId has no initializer, so it is null until it is set or read from tag 0.
        /// </summary>
        public BizUserId tUserId { get; set; }

        public string sLongWord
        {
            get
            {
                return _sLongWord;
            }
            set
            {
                _sLongWord = value;
            }
        }

        private int _iStatus = 0;

        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }

        /// <summary>
        /// iExpireDay starts at -1 and iUseCache at 1, not 0. ReadFrom passes these as fallbacks,
        /// so a stream without tag 3 or tag 11 yields -1 and 1.
        /// </summary>
        private int _iExpireDay = -1;

        public int iExpireDay
        {
            get
            {
                return _iExpireDay;
            }
            set
            {
                _iExpireDay = value;
            }
        }

        private int _iUseCache = 1;

        public int iUseCache
        {
            get
            {
                return _iUseCache;
            }
            set
            {
                _iUseCache = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(sLongWord, 1, true);
            _os.Write(iStatus, 2);
            _os.Write(iExpireDay, 3);
            // iUseCache is tag 11, leaving tags 4 to 10 unused. ReadFrom reads the same 11, so
            // both sides match.
            _os.Write(iUseCache, 11);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = _is.Read<BizUserId>(tUserId, 0, false);
            sLongWord = _is.Read(sLongWord, 1, false);
            iStatus = _is.Read(iStatus, 2, false);
            iExpireDay = _is.Read(iExpireDay, 3, false);
            // If tag 11 is absent, iUseCache keeps its current value: 1 on a fresh instance.
            iUseCache = _is.Read(iUseCache, 11, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(sLongWord, "sLongWord");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iExpireDay, "iExpireDay");
            _ds.Display(iUseCache, "iUseCache");
        }

        private string _sLongWord = "";
    }
}
