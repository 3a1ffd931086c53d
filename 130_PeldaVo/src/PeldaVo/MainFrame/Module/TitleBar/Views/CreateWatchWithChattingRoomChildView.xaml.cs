/*
 * Code-behind for the watch-with-chatting panel; it only loads its XAML. Its inputs rely entirely
 * on the shared view model's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaVo.MainFrame.Module.TitleBar.Controls;
using ZENTERIX;
using PeldaVo.Base;
using PeldaVo.Base.User;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.MainFrame.Module.DataInfo;
using PeldaVo.Base.Utility;
using BelvaTra.UI;
using BelvaTra.Log;

namespace PeldaVo.MainFrame.Module.TitleBar.Views
{
    /// <summary>
    /// Interaction logic for CreateWatchWithChattingRoomChildView.xaml
    /// </summary>
    public partial class CreateWatchWithChattingRoomChildView : UserControl
    {
        public CreateWatchWithChattingRoomChildView() {
            InitializeComponent();
        }
    }
}
