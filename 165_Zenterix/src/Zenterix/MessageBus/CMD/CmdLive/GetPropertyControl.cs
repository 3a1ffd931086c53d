/*
 * Request whose callback takes the prop panel as a WPF Visual.
 */
using System.Windows.Media;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    //获取道具界面
    public class GetPropertyControl
    {
        public System.Action<Visual> act{ get; set; }
    }
}
