using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using VelreNex.WelriVo;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage
{
    /// <summary>
    /// The popup a clicked barrage opens over the tool window: who sent it and what it said, at
    /// the point clicked.
    /// </summary>
    public class BarrageReportPopup : Popup
    {
        private readonly TextBlock _text = new TextBlock();

        public BarrageReportPopup()
        {
            Placement = PlacementMode.Relative;
            StaysOpen = false;
            Child = new Border { Child = _text };
        }

        public void Show(BarrageTipNotice cmd)
        {
            if (cmd == null)
                return;

            _text.Text = cmd.sNick + ": " + cmd.sContent;
            HorizontalOffset = cmd.iClickedX;
            VerticalOffset = cmd.iClickedY;
            IsOpen = true;
        }
    }
}
