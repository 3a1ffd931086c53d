/*
 * Defines four small Jce structs that serve as notices: an experiment string, a stop-stream
 * callback with pid and context, a codec name, and a pause result code. Each follows the same
 * pattern. WriteTo emits its fields at fixed tags starting from 0, ReadFrom reads those tags back
 * in the same order, and Display prints them by name. Tags are per struct, so tag 0 in one struct
 * says nothing about tag 0 in another.
 */
namespace QuaneRex
{
    /// <summary>
    /// 实验信息
    /// </summary>
    public sealed class ExperimentInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 客户端传过来的实验信息
        /// </summary>
        
        private string _sExperiment = "";

        public string sExperiment
        {
            get { return _sExperiment; }
            set { _sExperiment = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sExperiment, 0, true);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // A fresh instance holds an empty string, and that current value is what Read is given
            // for tag 0, so an undecoded field stays empty rather than null.
            this.sExperiment = (string)_is.Read(this.sExperiment, 0, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sExperiment, "sExperiment");
        }

    }

    /// <summary>
    /// 播放器处理后的停止通知
    /// </summary>
    public sealed class StopStreamBack : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 对应客户端传来的流信息
        /// </summary>
        
        private long _lPid = 0;

        /// <summary>
        /// 停止拉流回调相应的上下文
        /// </summary>
        
        private string _sContext = "";

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public string sContext
        {
            get { return _sContext; }
            set { _sContext = value; }
        }

        /// <summary>
        /// lPid and sContext use tags 0 and 1, the same numbers ReadFrom asks for, so the two
        /// methods must be renumbered together.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.sContext, 1, true);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lPid = (long)_is.Read(this.lPid, 0, false);
            this.sContext = (string)_is.Read(this.sContext, 1, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sContext, "sContext");
        }

    }

    /// <summary>
    /// 直播流的编码协议
    /// </summary>
    public sealed class StreamCodecInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 编码协议：h264-264编码，h265-265编码
        /// </summary>
        
        private string _sStreamCodec = "";

        /// <summary>
        /// Free text with no check on the value. A string other than the two codecs the field
        /// comment lists is written and read unchanged.
        /// </summary>
        public string sStreamCodec
        {
            get { return _sStreamCodec; }
            set { _sStreamCodec = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sStreamCodec, 0, true);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sStreamCodec = (string)_is.Read(this.sStreamCodec, 0, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sStreamCodec, "sStreamCodec");
        }

    }

    /// <summary>
    /// 播放器处理后的暂停通知
    /// </summary>
    public sealed class PauseNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 0为暂停成功，其他则为错误码
        /// </summary>
        
        private int _iRet = 0;

        /// <summary>
        /// Only 0 means success. Any other value, negative ones included, is passed through as an
        /// error code with no interpretation in this class.
        /// </summary>
        public int iRet
        {
            get { return _iRet; }
            set { _iRet = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The field starts at 0, so on a fresh instance a decoded notice without tag 0 reads
            // as a successful pause.
            this.iRet = (int)_is.Read(this.iRet, 0, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
        }

    }
}
