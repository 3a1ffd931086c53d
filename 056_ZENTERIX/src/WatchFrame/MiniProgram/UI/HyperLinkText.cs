/*
 * A button that opens NavigateUri through Process.Start when clicked; the static constructor sets
 * the default style key to this type, so WPF applies a style keyed to HyperLinkText rather than
 * the Button style.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.MiniProgram.UI
{
    /// <summary>
    /// A hyperlink text UI component
    /// </summary>
    public class  HyperLinkText : Button
    {
        static HyperLinkText()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HyperLinkText), new FrameworkPropertyMetadata(typeof(HyperLinkText)));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public HyperLinkText()
        {
            Click += OnClickLink;
        }

        /// <summary>
        /// Link uri
        /// </summary>
        public string NavigateUri { get; set; }
        
        private void OnClickLink(object sender, RoutedEventArgs args)
        {
            // An unset or empty link makes the click do nothing.
            if (!string.IsNullOrEmpty(NavigateUri))
            {
                Process.Start(NavigateUri);
            }
        }
    }
}
