namespace LibYYBSharp.Models
{
    /// <summary>
    /// Result codes returned by the native exports; the numeric values must match the native side
    /// exactly.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0x0,

        /// <summary>
        /// 参数无效
        /// </summary>
        ParamInvalid = 0x1,

        /// <summary>
        /// 缓存区不足
        /// </summary>
        BufferInsufficient = 0x2,

        /// <summary>
        /// 解析json失败
        /// </summary>
        ParseJsonFailed = 0x3,

        /// <summary>
        /// UAC限制
        /// </summary>
        UacLimit = 0x4,

        /// <summary>
        /// 单例限制
        /// </summary>
        SingletonLimit = 0x5,

        /// <summary>
        /// 签名为空
        /// </summary>
        EmptySignature = 0x6,

        /// <summary>
        /// 执行失败
        /// </summary>
        ExecFailed = 0x7,

        /// <summary>
        /// POST数据为空
        /// </summary>
        PostDataEmpty = 0x8,

        /// <summary>
        /// 请求失败
        /// </summary>
        RequestFailed = 0x9,

        /// <summary>
        /// 逻辑失败
        /// </summary>
        LogicFail = 0xA,

        /// <summary>
        /// 后端参数无效
        /// </summary>
        BackendParamInvalid = 0xB,

        /// <summary>
        /// IPC失败
        /// </summary>
        IpcFailed = 0xC,

        /// <summary>
        /// SourceId为空
        /// </summary>
        SourceIdEmpty = 0xD,

        /// <summary>
        /// 安装程序未找到
        /// </summary>
        InstallerNotFound = 0xE,

        /// <summary>
        /// 下载失败
        /// </summary>
        DownloadFailed = 0xF,

        /// <summary>
        /// MD5不匹配
        /// </summary>
        Md5Mismatched = 0x10,

        /// <summary>
        /// 初始化失败
        /// </summary>
        InitFailed = 0x11,

        /// <summary>
        /// 捕获异常
        /// </summary>
        CatchException = 0x12,

        /// <summary>
        /// 令牌无效
        /// </summary>
        TokenInvalid = 0x13,

        /// <summary>
        /// UAC取消
        /// </summary>
        UacCanceled = 0x14
    }
}
