namespace ZENTERIX
{
    public enum EPhonePushType
    {
        /// <summary>
        /// Each value is a distinct bit, so types combine with OR, e.g. 1 | 8 = 9.
        /// </summary>
        kNotice = 1, //通知
        kFeedback = 2, //反馈
        kInformation = 4, //资讯
        kGuess = 8, //竞猜
        kSubNotice = 16, //订阅时推送
        kScript = 32, //通过脚本推送
        kUpEvent = 64, //上开播事件时推送
        kRecom = 128 //推荐
    };
}
