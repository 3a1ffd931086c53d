/*
 * Chat input view bound to the shared SpeakVM singleton. Clicking the not-logged-in element starts
 * a login against the top window. Pressing Enter in SpeakTB passes the text to SpeakMessage and
 * then clears the box. Either handler logs an exception by its message instead of rethrowing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Config;
using BelvaTra.Login;

namespace Zenterix.AngleLive.Module.Speak
{
    /// <summary>
    /// SpeakView.xaml 的交互逻辑
    /// </summary>
    public partial class SpeakView : UserControl
    {
        SpeakVM vm;

        public SpeakView()
        {
            vm = SpeakVM.Instance;
            this.DataContext = vm;
            InitializeComponent();
        }

        private void NoLogin_MouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Tb_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    vm?.SpeakMessage(SpeakTB.Text);
                    // The box is cleared only after SpeakMessage returns; if SpeakMessage throws,
                    // the typed text stays in the box.
                    SpeakTB.Text = "";
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
