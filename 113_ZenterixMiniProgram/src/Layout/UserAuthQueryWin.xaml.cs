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
        public static readonly DependencyProperty NickNameProperty = DependencyProperty.Register("NickName", typeof(string), typeof(UserAuthQueryWin), new PropertyMetadata(null));

        public static readonly DependencyProperty ServiceNameProperty = DependencyProperty.Register("ServiceName", typeof(string), typeof(UserAuthQueryWin), new PropertyMetadata(null));

        /// <summary>
        /// Set after the window is built, hence dependency properties the XAML's bindings follow.
        /// </summary>
        public string NickName
        {
            get => (string)GetValue(NickNameProperty);
            set => SetValue(NickNameProperty, value);
        }

        public string ServiceName
        {
            get => (string)GetValue(ServiceNameProperty);
            set => SetValue(ServiceNameProperty, value);
        }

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
