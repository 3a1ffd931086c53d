/*
 * Carries the first-video-frame notice as a tagged Jce struct. Five private fields back plain
 * get/set properties. WriteTo writes them at tags 0 to 4, ReadFrom reads the same tags back into
 * the properties, and Display prints them by name. The tag numbers are the only link between
 * writing and reading, so each field's tag must match in both methods and in whatever peer decodes
 * the bytes.
 */
namespace QuaneRex
{
    /// <summary>
    /// 向业务侧发送的第一次收到首视频帧通知
    /// </summary>
    public sealed class FirstVideoRenderFrameInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 对应客户端传来的流信息
        /// </summary>
        
        private long _lPid = 0;

        /// <summary>
        /// 对应客户端传来的url
        /// </summary>
        
        private string _sUrl = "";

        /// <summary>
        /// 首视频帧时间，单位ms
        /// </summary>
        
        private int _lFirstVideoRenderFrameTime = 0;

        /// <summary>
        /// 是否为P2P秒开
        /// </summary>
        
        private bool _bP2P = true;

        /// <summary>
        /// p2p加载上下文
        /// </summary>
        
        private string _sContext = "";

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }

        /// <summary>
        /// Stored as an int holding milliseconds. ReadFrom casts the boxed result at tag 2 to int,
        /// so the property type and that cast must change together or the cast fails at run time.
        /// </summary>
        public int lFirstVideoRenderFrameTime
        {
            get { return _lFirstVideoRenderFrameTime; }
            set { _lFirstVideoRenderFrameTime = value; }
        }

        /// <summary>
        /// Defaults to true, so a new instance reports P2P unless it is set otherwise or tag 3
        /// overwrites it on read.
        /// </summary>
        public bool bP2P
        {
            get { return _bP2P; }
            set { _bP2P = value; }
        }

        public string sContext
        {
            get { return _sContext; }
            set { _sContext = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.sUrl, 1, true);
            _os.Write(this.lFirstVideoRenderFrameTime, 2);
            _os.Write(this.bP2P, 3);
            _os.Write(this.sContext, 4, true);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read gets the field's current value, its tag and false as the required flag.
            // The boxed result is cast back, so each cast must match its property type exactly.
            this.lPid = (long)_is.Read(this.lPid, 0, false);
            this.sUrl = (string)_is.Read(this.sUrl, 1, false);
            this.lFirstVideoRenderFrameTime = (int)_is.Read(this.lFirstVideoRenderFrameTime, 2, false);
            this.bP2P = (bool)_is.Read(this.bP2P, 3, false);
            this.sContext = (string)_is.Read(this.sContext, 4, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sUrl, "sUrl");
            _ds.Display(this.lFirstVideoRenderFrameTime, "lFirstVideoRenderFrameTime");
            _ds.Display(this.bP2P, "bP2P");
            _ds.Display(this.sContext, "sContext");
        }

    }
}
