namespace PeldaVo.Base.Communicate
{
    /// <summary>
    /// 通讯CAppCallCommunicate可能返回的错误码
    /// 这里的各种错误码的使用，不要中文的描述，直接使用大写的字母表示，方便App团队这边查看翻译
    /// </summary>
    public enum EInterfaceErrorCode
    {
        /// <summary>
        /// Negative means unexpected failure, zero success, positive a known protocol-handling
        /// error.
        /// </summary>
        ERROR_UNKNOWN = -1,             //意料之外的错误
        ERROR_OK = 0,

        ERROR_INTERFACE_NOT_FOUND = 1,//找不到该协议的处理逻辑
        ERROR_ARGS_WRONG = 2,//协议相关参数的检查出错，或有错误

        // The names the room process's member panel (130) gives them.
        IE_INVALID = ERROR_UNKNOWN,
        IE_SUCCESS = ERROR_OK,
        SUCCESS = ERROR_OK,
        IE_PARAM_TYPE_ERR = ERROR_ARGS_WRONG,
    }
}
