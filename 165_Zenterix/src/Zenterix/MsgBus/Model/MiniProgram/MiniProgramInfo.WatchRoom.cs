using System;

namespace Zenterix.MsgBus.Model.MiniProgram
{
    /// <summary>
    /// A mini program asks for its place over the video as fractions of the video area
    /// (actGetPlayerLayout: uuid, x, y, height, width, visible); the room page answers in screen
    /// units through actSetLayout, in the same argument order.
    /// </summary>
    public partial class MiniProgramInfo
    {
        public Action<string, double, double, double, double, bool> actGetPlayerLayout { get; set; }
        public Action<string, double, double, double, double, bool> actSetLayout { get; set; }
    }
}
