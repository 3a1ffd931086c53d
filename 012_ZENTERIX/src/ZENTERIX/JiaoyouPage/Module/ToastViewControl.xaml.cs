/*
 * Builds its XAML content and binds it to the shared JiaoyouVM instance; it has no logic of its
 * own.
 */
using BelvaTra;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.JiaoyouPage.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// ToastViewControl.xaml 的交互逻辑
    /// </summary>
    public partial class ToastViewControl
    {
        public ToastViewControl()
        {
            InitializeComponent();
            this.DataContext = JiaoyouVM.Instance;
        }
    }
}
