/*
 * Button with its own default style key. When clicked it opens NavigateUri through the shell, so
 * the system's default handler for that address runs. An empty or unset address does nothing.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MiniProgram.UI
{
    public class HyperLinkText : Button
    {
        static HyperLinkText()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HyperLinkText), new FrameworkPropertyMetadata(typeof(HyperLinkText)));
        }

        public HyperLinkText()
        {
            Click += OnClickLink;
        }

        public string NavigateUri
        {
            get;
            set;
        }

        private void OnClickLink(object sender, RoutedEventArgs args)
        {
            if (!string.IsNullOrEmpty(NavigateUri))
            {
                Process.Start(new ProcessStartInfo(NavigateUri) { UseShellExecute = true });
            }
        }
    }
}
