namespace VelreNex.AudioRoom {
    /// <summary>
    /// Another SecPackType in VelreNex.MultiViewWatch gives different meanings to the same numbers,
    /// so qualify it with its namespace.
    /// </summary>
    public enum SecPackType
    {
        kSecPackTypeUpdateUserId = 0, // 登录
        kSecPackTypeAppCommonData = 1,
        kSecPackTypeLogOut = 2,

        // 下载相关接口
        kSecDownloadRsp = 3,  // 下载请求的响应

        //主播申请答题端校验url
        kSecPresenterVerifyUrl = 4,  // 主播申请答题端校验url
    }

    public enum SharedMessage : uint {

        kSharedMessage_ApplyMic = 0,// 申请上麦消息
    }
}
