/*
 * Holds the QR control defined in XAML, with no logic beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Zenterix.NotifyPopup.Advertise.Model;

namespace Zenterix.NotifyPopup.Advertise.View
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
