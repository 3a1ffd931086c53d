/*
 * Window that hosts the floating web view for FloatWebViewCtrl; Navigate passes the URI to
 * WebCtrl, and SetFloatCtrl only records the control.
 */
using System.Windows;
using System.Windows.Interop;

namespace BelvaTra.FloatCtrl
{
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
            parentCtrl = ctrl;
        }

        public void Navigate(string source)
        {
            WebCtrl.Navigate(source,false);
        }

    }
}
