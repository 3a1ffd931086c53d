/*
 * A user control whose bindings resolve against the shared WatchViewModel instance, with layout
 * rounding turned on; its content comes from its XAML.
 */
using System.Windows.Controls;
using Zenterix.WatchFrame.ViewModel;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// MiniModeBackgrounControl.xaml 的交互逻辑
    /// </summary>
    public partial class MiniModeBackgrounControl : UserControl
    {
        public MiniModeBackgrounControl()
        {
            this.InitializeComponent();
            this.DataContext = WatchViewModel.Instance();
            this.UseLayoutRounding = true;
        }
    }
}
