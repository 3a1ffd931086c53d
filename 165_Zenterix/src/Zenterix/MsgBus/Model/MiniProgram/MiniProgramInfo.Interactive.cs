using System;
using System.Windows.Media;

namespace Zenterix.MsgBus.Model.MiniProgram
{
    /// <summary>
    /// The room's interactive pane (085) answers a mini program's place over the pane as it does over the
    /// video (actGetInteractiveLayout, then actSetLayout in the same argument order), and gives the chat
    /// input box a barrage program leads the user to (funGetSendBarrageControl).
    /// </summary>
    public partial class MiniProgramInfo
    {
        public Action<string, double, double, double, double, bool> actGetInteractiveLayout { get; set; }
        public Func<Visual> funGetSendBarrageControl { get; set; }
    }
}
