/*
 * A top-level window holding WebCtrl for FloatWebViewRenraVelCtrl, which creates it, places it
 * over itself and feeds it API objects and addresses.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatWebViewRenraVelWin.xaml 的交互逻辑
    /// </summary>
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
            // Stores the control that created and positions this window.
            parentCtrl = ctrl;
        }


        public void Navigate(string source)
        {
            WebCtrl.Navigate(source, false);
        }


        public void SetApiObject(object api)
        {
            // Each call adds another object through WebCtrl.AddApiObject, and nothing here removes
            // earlier ones.
            WebCtrl.AddApiObject(api);
        }
    }
}
