/*
 * Defines the launch arguments for the player process plus two small notices: an H.265 on/off
 * switch and a result code. StartArgs is the large one. It carries a window handle, a pipe name,
 * volume, decoder flags, nested stream info, log paths, user ids, server config and client
 * details. WriteTo sends these at tags 0 through 15, and ReadFrom reads the same tags back in the
 * same order. Display prints the StartArgs fields by name in tag order from hWnd through
 * sExperimentInfo at tag 14.
 */
namespace QuaneRex
{
    /// <summary>
    /// 通知H265的开关情况
    /// </summary>
    public sealed class H265SwitchInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 0为关闭，1为开启
        /// </summary>
        
        private int _iSwitch = 0;

        /// <summary>
        /// Stored as a plain int. The 0/1 meaning is not enforced, so a value such as 2 is written
        /// and read unchanged.
        /// </summary>
        public int iSwitch
        {
            get { return _iSwitch; }
            set { _iSwitch = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iSwitch, 0);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iSwitch = (int)_is.Read(this.iSwitch, 0, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iSwitch, "iSwitch");
        }

    }

    /// <summary>
    /// 启动参数
    /// </summary>
    public sealed partial class StartArgs : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 窗口句柄
        /// </summary>
        
        private long _hWnd = 0;

        /// <summary>
        /// 传输消息的管道名字
        /// </summary>
        
        private string _sPipeName = "";

        /// <summary>
        /// 设置的音量
        /// </summary>
        
        private int _iVolume = 0;

        /// <summary>
        /// 是否使用Intel快解码
        /// </summary>
        
        private bool _bIntelDecode = true;

        /// <summary>
        /// 日志存储路径
        /// </summary>
        
        private string _sLogPath = "";

        /// <summary>
        /// 用户id
        /// </summary>
        
        private long _uid = 0;

        /// <summary>
        /// 用户Guid
        /// </summary>
        
        private string _sGuid = "";

        /// <summary>
        /// 编解码器测试标志
        /// </summary>
        
        private bool _bIsTestEvr = false;

        /// <summary>
        /// 服务器配置
        /// </summary>
        
        private string _sServerCfg = "";

        /// <summary>
        /// 客户端支持265的能力, 0为关闭，1为开启
        /// </summary>
        
        private int _iClientSupport265 = -1;

        /// <summary>
        /// 编解码器唯一id
        /// </summary>
        
        private string _sMid = "";

        /// <summary>
        /// 编解码内部日志路径
        /// </summary>
        
        private string _sEncodeLogPath = "";

        /// <summary>
        /// 客户端的版本号
        /// </summary>
        
        private string _sClientVersion = "";

        /// <summary>
        /// 启动参数实验信息
        /// </summary>
        
        private string _sExperimentInfo = "";

        /// <summary>
        /// Held as a 64-bit long, which can hold a pointer-sized window handle on either 32-bit or
        /// 64-bit Windows. It is written at tag 0.
        /// </summary>
        public long hWnd
        {
            get { return _hWnd; }
            set { _hWnd = value; }
        }

        /// <summary>
        /// Empty by default and written at tag 1. Every string in this WriteTo uses the same
        /// trailing true argument.
        /// </summary>
        public string sPipeName
        {
            get { return _sPipeName; }
            set { _sPipeName = value; }
        }

        /// <summary>
        /// Defaults to 0 and has no range check here; whatever int is set is sent at tag 2.
        /// </summary>
        public int iVolume
        {
            get { return _iVolume; }
            set { _iVolume = value; }
        }

        /// <summary>
        /// Starts true, so a StartArgs built without setting it asks for Intel decoding. A decoded
        /// stream lacking tag 3 leaves that true in place.
        /// </summary>
        public bool bIntelDecode
        {
            get { return _bIntelDecode; }
            set { _bIntelDecode = value; }
        }

        /// <summary>
        /// 直播/视频点播流信息
        /// </summary>
        public QuaneRex.StreamInfo streamInfo { get; set; }

        public string sLogPath
        {
            get { return _sLogPath; }
            set { _sLogPath = value; }
        }

        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        public string sGuid
        {
            get { return _sGuid; }
            set { _sGuid = value; }
        }

        public bool bIsTestEvr
        {
            get { return _bIsTestEvr; }
            set { _bIsTestEvr = value; }
        }

        public string sServerCfg
        {
            get { return _sServerCfg; }
            set { _sServerCfg = value; }
        }

        /// <summary>
        /// Starts at -1, outside the 0 and 1 the field comment lists, so an unset capability
        /// differs from an explicit off. The int cast in ReadFrom keeps -1 as is.
        /// </summary>
        public int iClientSupport265
        {
            get { return _iClientSupport265; }
            set { _iClientSupport265 = value; }
        }

        public string sMid
        {
            get { return _sMid; }
            set { _sMid = value; }
        }

        public string sEncodeLogPath
        {
            get { return _sEncodeLogPath; }
            set { _sEncodeLogPath = value; }
        }

        public string sClientVersion
        {
            get { return _sClientVersion; }
            set { _sClientVersion = value; }
        }

        /// <summary>
        /// A plain string at tag 14, separate from the ExperimentInfo struct, which has its own
        /// sExperiment field.
        /// </summary>
        public string sExperimentInfo
        {
            get { return _sExperimentInfo; }
            set { _sExperimentInfo = value; }
        }

        /// <summary>
        /// Writes in ascending tag order from 0 to 15. streamInfo at tag 4 is a nested struct.
        /// Changing any tag number breaks agreement with ReadFrom and with the process reading the
        /// bytes.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.hWnd, 0);
            _os.Write(this.sPipeName, 1, true);
            _os.Write(this.iVolume, 2);
            _os.Write(this.bIntelDecode, 3);
            _os.Write(this.streamInfo, 4);
            _os.Write(this.sLogPath, 5, true);
            _os.Write(this.uid, 6);
            _os.Write(this.sGuid, 7, true);
            _os.Write(this.bIsTestEvr, 8);
            _os.Write(this.sServerCfg, 9, true);
            _os.Write(this.iClientSupport265, 10);
            _os.Write(this.sMid, 11, true);
            _os.Write(this.sEncodeLogPath, 12, true);
            _os.Write(this.sClientVersion, 13, true);
            _os.Write(this.sExperimentInfo, 14, true);
            // iRenderMode goes last at tag 15, the highest tag in this struct, and ReadFrom reads
            // it at the same tag.
            _os.Write(this.iRenderMode, 15);
        }

        
        /// <summary>
        /// Reads tags 0 to 15 in the order WriteTo writes them. Each call gets the field's current
        /// value, so a value already in place survives when its tag is absent. For example,
        /// iClientSupport265 stays -1 on a fresh instance if tag 10 is missing.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.hWnd = (long)_is.Read(this.hWnd, 0, false);
            this.sPipeName = (string)_is.Read(this.sPipeName, 1, false);
            this.iVolume = (int)_is.Read(this.iVolume, 2, false);
            this.bIntelDecode = (bool)_is.Read(this.bIntelDecode, 3, false);
            this.streamInfo = (QuaneRex.StreamInfo)_is.Read(this.streamInfo, 4, false);
            this.sLogPath = (string)_is.Read(this.sLogPath, 5, false);
            this.uid = (long)_is.Read(this.uid, 6, false);
            this.sGuid = (string)_is.Read(this.sGuid, 7, false);
            this.bIsTestEvr = (bool)_is.Read(this.bIsTestEvr, 8, false);
            this.sServerCfg = (string)_is.Read(this.sServerCfg, 9, false);
            this.iClientSupport265 = (int)_is.Read(this.iClientSupport265, 10, false);
            this.sMid = (string)_is.Read(this.sMid, 11, false);
            this.sEncodeLogPath = (string)_is.Read(this.sEncodeLogPath, 12, false);
            this.sClientVersion = (string)_is.Read(this.sClientVersion, 13, false);
            this.sExperimentInfo = (string)_is.Read(this.sExperimentInfo, 14, false);
            this.iRenderMode = (int)_is.Read(this.iRenderMode, 15, false);
        }

        /// <summary>
        /// Appends each field by name, from hWnd to sExperimentInfo, to the builder at the given
        /// indent level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.hWnd, "hWnd");
            _ds.Display(this.sPipeName, "sPipeName");
            _ds.Display(this.iVolume, "iVolume");
            _ds.Display(this.bIntelDecode, "bIntelDecode");
            _ds.Display(this.streamInfo, "streamInfo");
            _ds.Display(this.sLogPath, "sLogPath");
            _ds.Display(this.uid, "uid");
            _ds.Display(this.sGuid, "sGuid");
            _ds.Display(this.bIsTestEvr, "bIsTestEvr");
            _ds.Display(this.sServerCfg, "sServerCfg");
            _ds.Display(this.iClientSupport265, "iClientSupport265");
            _ds.Display(this.sMid, "sMid");
            _ds.Display(this.sEncodeLogPath, "sEncodeLogPath");
            _ds.Display(this.sClientVersion, "sClientVersion");
            _ds.Display(this.sExperimentInfo, "sExperimentInfo");
        }

    }

    /// <summary>
    /// 视频播放器启动报告处理结果的通知
    /// </summary>
    public sealed class StopNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 0为拉流成功，其他则为错误码
        /// </summary>
        
        private int _iRet = 0;

        /// <summary>
        /// The default is also 0, so a notice decoded on a fresh instance without tag 0 reads as
        /// success.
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
            this.iRet = (int)_is.Read(this.iRet, 0, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
        }

    }
}
