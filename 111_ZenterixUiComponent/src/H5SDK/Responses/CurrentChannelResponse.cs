/*
 * Channel reply payload with presenter and current-user details plus the subscription and live
 * flags described below. It derives from InvokeResponse, so passing it to H5SdkApi.Finish adds the
 * ok status and code 0 to the same object.
 */
namespace Zenterix.UiComponent.H5SDK.Responses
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

        public int durationAfterJoinSuccess { get; set; }

        public string gameId { get; set; }
        /// <summary>
        /// 未订阅1,已订阅2
        /// </summary>
        public int subscribeState { get; set; }
        /// <summary>
        /// 未开播0,开播1
        /// </summary>
        public int isLiving { get; set; }
    }
}
