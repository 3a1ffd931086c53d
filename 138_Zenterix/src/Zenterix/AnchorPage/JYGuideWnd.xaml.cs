/*
 * Guide dialog that either launches the installed module or, when no module path is known, opens
 * an installer address read from the profile's cfg/url entry, falling back to a built-in default.
 * Both branches close the dialog afterwards. Title-bar buttons other than close are hidden on
 * load, and every handler swallows exceptions.
 */
#pragma warning disable IDE1006
using BelvaTra.UI.Wnd;
using Zenterix.AnchorPage.ViewModel;
using System.Windows;
using Wup;
using LocalAnchorTaf;
using BelvaTra.UI;
using BelvaTra.Log;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.Plugin.Interface;
using System.Windows.Controls;

namespace Zenterix.AnchorPage
{
    /// <summary>
    /// JYGuideWnd.xaml 的交互逻辑
    /// </summary>
    public partial class JYGuideWnd : SWWindow
    {
        public JYGuideWnd()
        {
            // Set before InitializeComponent so the XAML bindings resolve against the shared view
            // model as they are built.
            this.DataContext = AnchorPageVM.Instance;
            InitializeComponent();

            try
            {
                this.Loaded += JYGuideWnd_Loaded;
            }
            catch
            {

            }
        }

        private void JYGuideWnd_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the close button stays usable; it routes through OnCloseButtonClicked
                // below.
                this.RestoreButton.Visibility = Visibility.Collapsed;
                this.MinimizeButton.Visibility = Visibility.Collapsed;
                this.MaximizeButton.Visibility = Visibility.Collapsed;
            }
            catch
            {

            }
        }

        protected override void OnCloseButtonClicked()
        {
            this.Close();
        }

        private void Button_Download_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty module path means nothing is installed, so the installer address is
                // opened through the shell instead of starting a program; a non-empty path goes
                // straight to closing.
                if(0 == AnchorPageVM.Instance.getModulePath().Length)
                {
                    // UseShellExecute lets the shell open the address with its default handler
                    // rather than treating it as an executable path.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = AnchorPageVM.GetPrivateProfileString("cfg", "url", "http://download.example/install/ClientInstallSetup.exe"),
                        UseShellExecute = true
                    });
                }
                this.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Like the download button, a failed Process.Start is caught here and the window
        /// stays open.
        /// </summary>
        private void Button_Open_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
            var sPath = AnchorPageVM.Instance.getModulePath();
            if (0 == sPath.Length)
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = AnchorPageVM.GetPrivateProfileString("cfg", "url", "http://download.example/install/ClientInstallSetup.exe"),
                    UseShellExecute = true
                });
            }
            else
            {
                System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = sPath,
                    UseShellExecute = true
                };
                // Stored on the shared view model, so the process handle outlives this dialog,
                // which closes next.
                AnchorPageVM.Instance.process = System.Diagnostics.Process.Start(psInfo);
            }
            
            this.Close();
            }
            catch
            {

            }
        }
    }
}
