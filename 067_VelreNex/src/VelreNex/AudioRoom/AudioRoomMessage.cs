namespace VelreNex.AudioRoom
{
    /// <summary>
    /// 2200字节极速推包开发者自定义类型
    /// </summary>
    public enum SecPackType
    {
        /// <summary>
        /// 更新当前用户ID
        /// </summary>
        kSecPackTypeUpdateUserId = 0,

        /// <summary>
        /// 应用的公共消息
        /// 比如说同一语音房，A送鲜花，B AppUI www["async_send_receive_uda"] call我一下，其他应用也会call
        /// </summary>
        kSecPackTypeAppCommonData = 1,

        /// <summary>
        /// 登出语音房
        /// </summary>
        kSecPackTypeLogOut = 2,
        /// <summary>
        /// 下载文件 回包
        /// </summary>
        kSecDownloadRsp = 3,

        /// <summary>
        /// ELRILIA 后仍需继续验签
        /// </summary>
        kSecPresenterVerifyUrl = 4
    }

    /// <summary>
    /// Backed by uint because it is serialized as an unsigned code.
    /// </summary>
    public enum SharedMessage : uint
    {
        // 请求申请上麦 json包: {"unionID":"xxxx", "userNick":"test"}
        kSharedMessage_ApplyMic = 0,
    }
}
