/*
 * Owned window that holds the WebCtrl element for FloatWebBrowerCtrl and passes navigation
 * requests on to it.
 */
using System.Windows;

namespace BelvaTra.FloatCtrl
{
    /// <summary>
    /// Interaction logic for FloatWebBrowerWin.xaml
    /// </summary>
    public partial class FloatWebBrowerWin : Window
    {
        FloatWebBrowerCtrl parentCtrl = null;
        public FloatWebBrowerWin()
        {
            InitializeComponent();
        }
        ~FloatWebBrowerWin()
        {
        }
        public void SetFloatCtrl(FloatWebBrowerCtrl ctrl)
        {
            parentCtrl = ctrl;
        }

        public void Navigate(string source)
        {
            // The address string is forwarded unchanged.
            WebCtrl.Navigate(source);
        }

    }
}
