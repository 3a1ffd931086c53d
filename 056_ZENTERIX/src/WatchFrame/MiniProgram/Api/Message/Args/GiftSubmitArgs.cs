/*
 * Plain data holder with two string properties, name and gift; it has no behavior.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Args
{
    public class GiftSubmitArgs
    {
        public string name { get; set; }

        public string gift { get; set; }
    }
}
