/*
 * A user control with no code-behind logic; everything it shows is defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePageEx2.UI
{
    /// <summary>
    /// QR_BigCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class QR_BigCtrl : UserControl
    {
        public QR_BigCtrl()
        {
            InitializeComponent();
        }

    }
}
