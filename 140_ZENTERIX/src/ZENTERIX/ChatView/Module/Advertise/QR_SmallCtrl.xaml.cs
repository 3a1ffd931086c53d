/*
 * Code-behind that only loads the small QR control's XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.Advertise
{
    public partial class QR_SmallCtrl : UserControl
    {
        public QR_SmallCtrl()
        {
            InitializeComponent();
        }
    }
}
