using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchPageEx.ToolWnd
{
    /// <summary>
    /// The bar at the foot of the video; it holds the message input, whose focus the tool window
    /// takes back when the video is clicked.
    /// </summary>
    public class BottomControlBar : Grid
    {
        public void RemoveMsgSendViewFocus()
        {
            if (IsKeyboardFocusWithin)
                Keyboard.ClearFocus();
        }
    }
}
