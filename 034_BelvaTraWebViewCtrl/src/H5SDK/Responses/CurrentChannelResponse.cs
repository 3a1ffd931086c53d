/*
 * Response payload describing a channel, its presenter and the current user. It inherits status
 * and error fields, and its property names become the JSON keys that script reads.
 */
namespace BelvaTra.WebViewCtrl.H5SDK.Responses
{
    public class CurrentChannelResponse : InvokeResponse
    {
        public string aSid { get; set; }
        public string topSid { get; set; }
        public string subSid { get; set; }
        public long presenterId { get; set; }
        public string presenterName { get; set; }
        public string currentNickName { get; set; }
        public long currentUid { get; set; }
        public string currentLogoUrl { get; set; }
        public string presenterLogoUrl { get; set; }
        /// <summary>
        /// 进入频道 持续时间
        /// </summary>
        public int durationAfterJoinSuccess { get; set; }
        public string gameId { get; set; }
        /// <summary>
        /// 订阅状态， 1： 已订阅
        /// </summary>
        public int subscribeState { get; set; }
        /// <summary>
        /// isLiving is an int rather than a bool, so script receives a number, not true or false.
        /// </summary>
        public int isLiving { get; set; }
    }
}
