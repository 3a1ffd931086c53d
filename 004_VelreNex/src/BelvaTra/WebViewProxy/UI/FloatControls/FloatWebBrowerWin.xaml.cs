/*
 * A top-level window holding WebCtrl, which FloatWebBrowerCtrl creates, owns, places over itself
 * and then navigates.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatWebBrowerWin.xaml 的交互逻辑
    /// </summary>
    public partial class FloatWebBrowerWin : Window
    {
        private FloatWebBrowerCtrl parentCtrl;

        public FloatWebBrowerWin()
        {
            InitializeComponent();
        }

        ~FloatWebBrowerWin()
        {

        }

        public void SetFloatCtrl(FloatWebBrowerCtrl ctrl)
        {
            // Stores the owning control, which sets this right after creating the window.
            parentCtrl = ctrl;
        }


        public void Navigate(string source)
        {
            // Passes the address straight to WebCtrl, including null when the control never stored
            // one.
            WebCtrl.Navigate(source);
        }
    }
}
