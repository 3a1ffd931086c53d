
namespace Zenterix.CloudGame.Controls
{
    /// <summary>
    /// The chat input of the room, under the name its XAML gives it: 148's box, whose SetInputFocus
    /// the chat view calls.
    /// </summary>
    public class ChatTextBoxCtrl : NORVETOR.KaiheiComponent.Chat.Controls.ChatTextBoxCtrl
    {
    }
}
