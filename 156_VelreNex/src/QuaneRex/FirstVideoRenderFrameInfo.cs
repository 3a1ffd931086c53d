/*
 * Record of five values: a long lPid, a string sUrl, an integer lFirstVideoRenderFrameTime, a bool
 * bP2P and a string sContext. WriteTo stores them at tags 0 to 4 in that order, ReadFrom restores
 * the same tags, and Display lists them by name. StopStreamBack carries the same lPid and sContext
 * pair, but at tags 0 and 1.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class FirstVideoRenderFrameInfo : JceStruct
    {
        public FirstVideoRenderFrameInfo()
        {
        }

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

        public string sUrl
        {
            get
            {
                return _sUrl;
            }
            set
            {
                _sUrl = value;
            }
        }

        /// <summary>
        /// Declared int, unlike the long lPid, so it goes through the int overloads of Write and
        /// Read and holds values only up to int.MaxValue.
        /// </summary>
        public int lFirstVideoRenderFrameTime
        {
            get
            {
                return _lFirstVideoRenderFrameTime;
            }
            set
            {
                _lFirstVideoRenderFrameTime = value;
            }
        }

        public bool bP2P
        {
            get
            {
                return _bP2P;
            }
            set
            {
                _bP2P = value;
            }
        }

        public string sContext
        {
            get
            {
                return _sContext;
            }
            set
            {
                _sContext = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(lPid, 0);
            _os.Write(sUrl, 1, false);
            _os.Write(lFirstVideoRenderFrameTime, 2);
            _os.Write(bP2P, 3);
            _os.Write(sContext, 4, false);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            lPid = _is.Read(lPid, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
            lFirstVideoRenderFrameTime = _is.Read(lFirstVideoRenderFrameTime, 2, false);
            bP2P = _is.Read(bP2P, 3, false);
            sContext = _is.Read(sContext, 4, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(lFirstVideoRenderFrameTime, "lFirstVideoRenderFrameTime");
            _ds.Display(bP2P, "bP2P");
            _ds.Display(sContext, "sContext");
        }

        private long _lPid;
        private string _sUrl = "";
        private int _lFirstVideoRenderFrameTime;
        /// <summary>
        /// bP2P defaults to true, so a new instance writes true at tag 3 unless it is cleared; both
        /// string fields default to empty.
        /// </summary>
        private bool _bP2P = true;
        private string _sContext = "";
    }
}
