/*
 * Request whose callback takes the barrage-sending control as a WPF Visual.
 */
using System.Windows.Media;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    public class GetSendBarrageControl
    {
        public System.Action<Visual> act{ get; set; }
    }
}
