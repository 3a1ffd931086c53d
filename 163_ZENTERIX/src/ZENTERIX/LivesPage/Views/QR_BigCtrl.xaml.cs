/*
 * WPF user control whose content comes entirely from its paired XAML markup.
 */
using System.Windows.Controls;

namespace Zenterix.LivesPage.Views
{
    /// <summary>
    /// QR_BigCtrl.xaml
    /// </summary>
    public partial class QR_BigCtrl : UserControl
    {
        public QR_BigCtrl()
        {
            // Builds the XAML-defined children; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
