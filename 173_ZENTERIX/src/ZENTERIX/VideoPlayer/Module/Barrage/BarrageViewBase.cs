using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.PlayerModel;

namespace Zenterix.VideoPlayer
{
    /// <summary>
    /// The barrage: 168's BarrageViewer, which loads the barrage pane (070) and feeds it the room's
    /// barrage pushes.
    /// </summary>
    public class BarrageViewBase : Grid
    {
        public BarrageViewBase()
        {
            Children.Add(new BarrageViewer());
        }

        public void DoBarrageVisible(bool bVisible)
        {
            Visibility = bVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The barrage's right-click menu is not in the code: the click is only logged.
        /// </summary>
        public void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            LogHelper.LogInfo("barrage right click");
        }
    }
}
