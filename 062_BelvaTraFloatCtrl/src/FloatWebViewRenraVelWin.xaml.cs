/*
 * Window that hosts the floating web view for FloatWebViewRenraVelCtrl. Navigate and SetApiObject
 * pass straight to the WebCtrl element, and SetFloatCtrl only records the control.
 */
using System.Windows;
using System.Windows.Interop;
using BelvaTra.WebViewCtrl.H5SDK;

namespace BelvaTra.FloatCtrl
{
    public partial class FloatWebViewRenraVelWin : Window
    {
        private FloatWebViewRenraVelCtrl parentCtrl;
        public FloatWebViewRenraVelWin()
        {
            InitializeComponent();
        }
        ~FloatWebViewRenraVelWin()
        {
        }

        public void SetFloatCtrl(FloatWebViewRenraVelCtrl ctrl)
        {
            parentCtrl = ctrl;
        }

        public void Navigate(string source)
        {
            WebCtrl.Navigate(source,false);
        }
        public void SetApiObject(object api)
        {
            WebCtrl.AddApiObject(api);
        }
    }
}
