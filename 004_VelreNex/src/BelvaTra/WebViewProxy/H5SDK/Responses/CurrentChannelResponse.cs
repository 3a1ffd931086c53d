/*
 * InvokeResponse subclass adding channel, presenter and current-user fields; aSid, topSid and
 * subSid are strings while presenterId and currentUid are longs, and isLiving and subscribeState
 * are ints rather than bools.
 */
namespace BelvaTra.WebViewProxy.H5SDK.Responses
{
    public class CurrentChannelResponse :InvokeResponse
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
        public int durationAfterJoinSuccess { get; set; }
        public string gameId { get; set; }
        public int subscribeState { get; set; }
        public int isLiving { get; set; }
    }
}
