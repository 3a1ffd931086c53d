/*
 * Plain data holder with a string name and an int age; it has no behavior.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Args
{
    public class BarrageSubmitArgs
    {
        public string name { get; set; }

        public int age { get; set; }
    }
}
