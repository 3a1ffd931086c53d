/*
 * A user control that shows its content against the shared WatchVM singleton. It sets the view
 * model as DataContext before InitializeComponent, so the XAML bindings resolve against it from
 * the start.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
    /// <summary>
    /// AccompanyOrderCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class AccompanyOrderCtrl : UserControl
    {
        public AccompanyOrderCtrl()
        {
            DataContext = WatchVM.Instance();
            InitializeComponent();
        }

        SolidColorBrush HoverColorBrush = new SolidColorBrush(Color.FromRgb(255, 153, 000));







    }
}
