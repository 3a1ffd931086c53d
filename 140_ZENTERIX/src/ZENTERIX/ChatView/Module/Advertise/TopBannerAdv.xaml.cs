/*
 * Code-behind for the top banner advertisement control: it loads its XAML and binds the control to
 * the shared ChatViewVM instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Config;
using Zenterix.ChatView.Model;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.Advertise
{
    /// <summary>
    /// TopBannerAdv.xaml 的交互逻辑
    /// </summary>
    public partial class TopBannerAdv : UserControl
    {
        public TopBannerAdv()
        {
            InitializeComponent();
            // Every banner instance binds to this one shared view model.
            DataContext = ChatViewVM.Instance;
        }
    }
}
