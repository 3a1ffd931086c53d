/*
 * Hosts the WebCtrl element in a window. Navigate passes the given address string straight to it,
 * and SetFloatCtrl only stores the owning FloatWebBrowerCtrl.
 */
using System.Windows;
using System.Windows.Controls;

using BelvaTra.FloatCtrl;

namespace Zenterix.Recharge.FloatCtrl
{
    /// <summary>
    /// FloatWebBrowerWin.xaml 的交互逻辑
    /// </summary>
    public partial class FloatWebBrowerWin : Window
    {
        private FloatWebBrowerCtrl parentCtrl = null;
        public FloatWebBrowerWin()
        {
            InitializeComponent();
        }
        ~FloatWebBrowerWin()
        {

        }

        public void SetFloatCtrl(FloatWebBrowerCtrl ctrl)
        {
            this.parentCtrl = ctrl;
        }

        public void Navigate(string source)
        {
            WebCtrl.Navigate(source);
        }
    }
}
