using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// The mute button of a chat message in the forbid list; its Tag holds the message.
    /// </summary>
    public class ForbidItem : Button
    {
    }
}
