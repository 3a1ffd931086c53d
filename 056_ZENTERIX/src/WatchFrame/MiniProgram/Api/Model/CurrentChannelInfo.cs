/*
 * Data object for the current channel; every string property starts as an empty string, and the
 * numeric ones start at zero.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class CurrentChannelInfo
    {
        public long presenterId { get; set; }

        public long currentUid { get; set; }

        public string aSid { get; set; } = "";

        public string topSid { get; set; } = "";

        public string subSid { get; set; } = "";

        public string presenterName { get; set; } = "";

        public string currentNickName { get; set; } = "";

        public string currentLogoUrl { get; set; } = "";

        public string presenterLogoUrl { get; set; } = "";

        public string gameId { get; set; } = "";

        public long durationAfterJoinSuccess { get; set; }

        /// <summary>
        /// subscribeState and isLiving are plain ints, and nothing here limits their values.
        /// </summary>
        public int subscribeState { get; set; }

        public int isLiving { get; set; }

    }
}
