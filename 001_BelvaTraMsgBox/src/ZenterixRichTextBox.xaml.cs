/*
 * A user control that shows a string in a TextBlock and turns the first HTML-style anchor tag in
 * it into a clickable hyperlink. Setting RichText, through either the CLR property or the
 * dependency property, ends in SetTextBlockText. That method splits the string around the anchor
 * with one regular expression and builds Run and Hyperlink inlines. Each link changes colour on
 * hover and opens its address through the shell when clicked.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace BelvaTra.MsgBox
{
    /// <summary>
    /// ZenterixRichTextBox.xaml 的交互逻辑
    /// </summary>
    public partial class ZenterixRichTextBox : UserControl
    {
        /// <summary>
        /// The link colour at rest and while the mouse is over it. The hover handlers swap between
        /// these two shared brushes.
        /// </summary>
        private static readonly SolidColorBrush LinkForegroud = new SolidColorBrush(Color.FromRgb(27, 146, 229));
        private static readonly SolidColorBrush LinkHoverForegroud = new SolidColorBrush(Color.FromRgb(255, 136, 0));

        /// <summary>
        /// The default is an empty string. Each change runs TextPropertyChanged, which is how XAML
        /// values and bindings reach the parsing code.
        /// </summary>
        public static readonly DependencyProperty RichTextProperty =
            DependencyProperty.Register("RichText", typeof(string), typeof(ZenterixRichTextBox),
                                        new PropertyMetadata(string.Empty, TextPropertyChanged));

        public ZenterixRichTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the new value to the CLR setter, mapping null to an empty string, so a cleared
        /// value empties the inlines.
        /// </summary>
        private static void TextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                ZenterixRichTextBox rt = sender as ZenterixRichTextBox;
                if (rt != null)
                {
                    rt.RichText = args.NewValue == null
                                      ? ""
                                      : args.NewValue.ToString();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The getter reads the TextBlock instead of the dependency property, so it returns the
        /// displayed text, not the markup that was set.
        /// </summary>
        public string RichText
        {
            get { return mainTB.Text; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    SetTextBlockText(value, mainTB);
                }
                else
                {
                    mainTB.Inlines.Clear();
                }
            }
        }

        private static void SetTextBlockText(string text, TextBlock tb)
        {
            try
            {
                if (string.IsNullOrEmpty(text) ||
                    null == tb?.Inlines)
                {
                    return;
                }

                // The pattern is anchored at ^ and $ without Multiline, and [\s\S] also matches
                // newlines, so the whole string gives one match at most. The lazy head stops at
                // the first anchor, and any later anchors stay in group 4 as plain text. For
                // example, Read <a href="U">guide</a> now gives head "Read ", uri "U", name
                // "guide" and foot " now".
                MatchCollection regs = Regex.Matches(text, @"^([\s\S]*?)<a[\s\S]*?href=""([\s\S]*?)""[\s\S]*?>([\s\S]*?)</a>([\s\S]*?)$", RegexOptions.IgnoreCase);
                // With no anchor in it, the string is shown as plain text.
                if (regs.Count == 0)
                {
                    tb.Text = text;
                    return;
                }

                // Clearing first keeps inlines left from an earlier value from staying in front of
                // the new ones.
                tb.Inlines.Clear();
                foreach (Match match in regs)
                {
                    string head = match.Groups[1].Value;
                    if (!string.IsNullOrEmpty(head))
                    {
                        Run run = new Run(head);
                        tb.Inlines.Add(run);
                    }

                    string uri = match.Groups[2].Value;
                    string name = match.Groups[3].Value;
                    // Only an absolute, well-formed address becomes a link; otherwise the new Uri
                    // below could throw or come out relative.
                    if (!string.IsNullOrEmpty(name) &&
                        !string.IsNullOrEmpty(uri) &&
                        Uri.IsWellFormedUriString(uri, UriKind.Absolute))
                    {
                        Hyperlink hl = new Hyperlink(new Run(name));
                        hl.NavigateUri = new Uri(uri);
                        hl.Cursor = Cursors.Hand;
                        hl.Foreground = LinkForegroud;
                        // The handlers are static and shared by all links, so each one finds its
                        // link through sender.
                        hl.Click += Link_Click;
                        hl.MouseEnter += Link_MouseEnter;
                        hl.MouseLeave += Link_MouseLeave;

                        tb.Inlines.Add(hl);
                    }

                    string foot = match.Groups[4].Value;
                    if (!string.IsNullOrEmpty(foot))
                    {
                        Run run = new Run(foot);
                        tb.Inlines.Add(run);
                    }
                }
            }
            catch (Exception ex)
            {
                // If building the inlines fails, the raw string is shown instead.
                tb.Text = text;
            }
        }

        private static void Link_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Hyperlink hl = sender as Hyperlink;
                if (hl != null)
                {
                    hl.Foreground = LinkHoverForegroud;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private static void Link_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Hyperlink hl = sender as Hyperlink;
                if (hl != null)
                {
                    hl.Foreground = LinkForegroud;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A Hyperlink outside a navigation host doesn't open its NavigateUri by itself, so the
        /// click starts the address through the shell. UseShellExecute must be true for a URL,
        /// because .NET Core defaults it to false. Setting Handled stops the Click from bubbling
        /// further.
        /// </summary>
        private static void Link_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Hyperlink hl = sender as Hyperlink;
                if (hl != null)
                {
                    // Open the url at client by Browser.
                    ProcessStartInfo psi = new ProcessStartInfo { FileName = hl.NavigateUri.ToString(), UseShellExecute = true };
                    Process.Start(psi);
                }

                e.Handled = true;
            }
            catch (Exception ex)
            {
            }
        }
    }
}
