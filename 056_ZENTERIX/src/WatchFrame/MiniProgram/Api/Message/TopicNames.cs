/*
 * Fixed topic strings; DevMessage is the topic that TopicMessage.OfDev uses, and the other three
 * name submit topics.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message
{
    public class TopicNames
    {
        public static string BarrageSubmit { get; } = "barrageSubmit";

        public static string GiftSubmit { get; } = "giftSubmit";

        public static string SubscribeSubmit { get; } = "subscribeSubmit";

        public static string DevMessage { get; } = "DEV.Message";
    }
}
