/*
 * A top-level window holding WebCtrl, which FloatWebViewCtrl creates, owns, keeps over its own
 * area and navigates.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatWebViewWin.xaml 的交互逻辑
    /// </summary>
    public partial class FloatWebViewWin : Window
    {
        private FloatWebViewCtrl parentCtrl;

        public FloatWebViewWin()
        {
            InitializeComponent();
        }

        ~FloatWebViewWin()
        {

        }

        public void SetFloatCtrl(FloatWebViewCtrl ctrl)
        {
            // Records the owning control, which sets it right after constructing this window.
            parentCtrl = ctrl;
        }


        public void Navigate(string source)
        {
            // Forwards the address, which may be null if the control never received one, to
            // WebCtrl.
            WebCtrl.Navigate(source, false);
        }

    }
}
