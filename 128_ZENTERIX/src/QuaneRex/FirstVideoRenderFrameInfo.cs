/*
 * Reports a first rendered video frame as five Jce fields: lPid at tag 0, sUrl at 1, an integer
 * frame time at 2, the bP2P flag at 3 and sContext at 4. WriteTo and ReadFrom share that mapping,
 * ReadFrom falls back to each field's current value for absent tags, and Display prints the five
 * fields for logs.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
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
        /// Typed int despite the l prefix, so it is written and read as a 32-bit value, unlike the
        /// long lPid.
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
        /// <summary>
        /// WriteTo and ReadFrom must keep the same tag for each field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sUrl, 1, true);
            _os.Write(lFirstVideoRenderFrameTime, 2);
            _os.Write(bP2P, 3);
            _os.Write(sContext, 4, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
            lFirstVideoRenderFrameTime = _is.Read(lFirstVideoRenderFrameTime, 2, false);
            // A missing tag 3 leaves bP2P at its current value, true on a new instance.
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
        /// Defaults to true, so a new instance whose bP2P is never set encodes true at tag 3.
        /// </summary>
        private bool _bP2P = true;
        private string _sContext = "";
    }
}
