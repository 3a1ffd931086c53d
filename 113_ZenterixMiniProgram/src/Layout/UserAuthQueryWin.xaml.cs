using System.Windows;
using BelvaTra.UILibrary.Wnd;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// Asks the user to let the presenter's program (ServiceName) use their account; closing the
    /// window counts as a refusal.
    /// </summary>
    public partial class UserAuthQueryWin : MovableWindow
    {
        public string NickName { get; set; }

        public string ServiceName { get; set; }

        public bool AuthGranted { get; private set; }

        public UserAuthQueryWin()
        {
            InitializeComponent();
            DataContext = this;
        }

        private void OnClickAllowGrant(object sender, RoutedEventArgs e)
        {
            AuthGranted = true;
            Close();
        }

        private void OnClickRejectGrant(object sender, RoutedEventArgs e)
        {
            AuthGranted = false;
            Close();
        }
    }
}
