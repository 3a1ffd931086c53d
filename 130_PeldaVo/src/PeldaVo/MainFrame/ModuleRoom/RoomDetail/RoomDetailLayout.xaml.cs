using PeldaVo.Base;
using System.Windows.Controls;
using System.Windows.Threading;

namespace PeldaVo.MainFrame.ModuleRoom.RoomDetail
{
    /// <summary>
    /// The room: the pane of its type beside the member panel.
    /// </summary>
    public partial class RoomDetailLayout : UserControl
    {
        private RoomDetailLayoutVM roomDetailLayoutVM_ = null;

        public RoomDetailLayout()
        {
            InitializeComponent();

            DataContext = roomDetailLayoutVM_ = new RoomDetailLayoutVM();
            roomDetailLayoutVM_.ShowLayout = (plugin, postContent) => Dispatcher.Invoke(() =>
            {
                TypeRoomContent.Content = plugin?.GetUIControl();
                // A new pane's view models join the bus from threads of their own: the content goes out after
                // the pane is laid out, not before they listen.
                Dispatcher.BeginInvoke(postContent, DispatcherPriority.Loaded);
            });
        }
    }
}
