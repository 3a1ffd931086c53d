/*
 * Plain data holder with a string name, an int age and a bool dingyue.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Args
{
    public class SubscribeSubmitArgs
    {
        public string name { get; set; }

        public int age { get; set; }

        public bool dingyue { get; set; }
    }
}
