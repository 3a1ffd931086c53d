using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Log;
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// The title bar's login entry (Impl.CreateView): the login button, or once signed in the
    /// avatar and nick, whose hover opens the user popup.
    /// </summary>
    public partial class TitleLoginView : UserControl
    {
        private PopupWin _popupWin = null;

        public TitleLoginView()
        {
            this.InitializeComponent();
            this.DataContext = LoginTitleViewModel.Instance();

            // The agent may have signed in before this view and its view model listened.
            var fx = BelvaTra.FXService.Instance;
            if (fx.bLogined)
            {
                LoginServer.Instance().OnLoginStateChanged(new BelvaTra.Login.LoginContext { bLogined = true, lUid = fx.lUid });
            }
        }

        private void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginServer.Instance().ShowLogin(Window.GetWindow(this));
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"TitleLoginView LoginBtn_Click Error! exception=>{ex}");
            }
        }

        private void UserPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                LoginTitleViewModel.Instance().bLoginBtnHover = true;
                if (_popupWin == null)
                {
                    _popupWin = new PopupWin { UiOwner = UserPanel, Owner = Window.GetWindow(this) };
                }

                var pos = UserPanel.PointToScreen(new Point(0, UserPanel.ActualHeight));
                _popupWin.Left = pos.X;
                _popupWin.Top = pos.Y;
                _popupWin.Show();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"TitleLoginView UserPanel_MouseEnter Error! exception=>{ex}");
            }
        }

        private void UserPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            LoginTitleViewModel.Instance().bLoginBtnHover = false;
        }
    }
}
