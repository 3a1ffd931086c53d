/*
 * Dialog showing a nickname and a service name, bound to itself, that records the user's choice in
 * AuthGranted and then closes. Allow sets it true and reject sets it false. The close button
 * leaves it unchanged, so it stays false unless set earlier.
 */
using System.Windows;
using Zenterix.UiComponent;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
    public partial class UserAuthQueryWin : MovableWindow
    {
        public static readonly DependencyProperty NickNameProperty = DependencyProperty.Register(
            "NickName", 
            typeof(string), 
            typeof(UserAuthQueryWin), 
            new PropertyMetadata(null)
        );

        public static readonly DependencyProperty ServiceNameProperty = DependencyProperty.Register(
            "ServiceName", 
            typeof(string), 
            typeof(UserAuthQueryWin), 
            new PropertyMetadata(null)
        );
        
        /// <summary>
        /// Plain property, not a dependency property; read it after the window has closed.
        /// </summary>
        public bool AuthGranted { get; set; }

        public UserAuthQueryWin()
        {
            InitializeComponent();
            // The XAML bindings resolve against this window's NickName and ServiceName.
            DataContext = this;
        }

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

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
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
