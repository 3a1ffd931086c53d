/*
 * Code-behind for the fans group info panel that only loads its XAML and sets no DataContext, so
 * its bindings use the one inherited from the parent element.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using Zenterix.ChatView.ViewModel;
using Zenterix.ChatView.Module.FansBadgeEx.ViewModel;
using BelvaTra.Tools;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// FansGroupInfo.xaml 的交互逻辑
    /// </summary>
    public partial class FansGroupInfo : UserControl
    {
        public FansGroupInfo()
        {
            InitializeComponent();
        }
    }
}
