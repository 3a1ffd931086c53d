/*
 * A TextBlock whose content is rebuilt from a collection of coloured segments, each of which may
 * be a hyperlink. Assigning the textColorItems dependency property runs OnTextInfoListChanged,
 * which calls RefreshInlines. That method clears the inlines and adds one Run, or
 * Hyperlink-wrapped Run, per TextInfo in order. A rebuild happens only when the property itself is
 * assigned, since adding to the existing collection raises no property change. A segment that
 * fails to build is logged with Debugger.Log and skipped, so the rest still render.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Diagnostics;

namespace Zenterix.PropModule.TreasureMap.UI
{
    public class TextInfo
    {
        public string text = "";
        public string color = "0F000000";
        public string link = "";
        public bool linkUnderLine = false;

        /// <summary>
        /// Color is the first parameter and text the second, the reverse of the field order.
        /// </summary>
        public TextInfo(string color, string text, string link = "", bool linkUnderLine = false)
        {
            this.text = text;
            this.color = color;
            this.link = link;
            this.linkUnderLine = linkUnderLine;
        }
    }

    public class TextInfoCollection : System.Collections.ObjectModel.ObservableCollection<TextInfo>
    {
        /// <summary>
        /// Items are copied in array order. A null array throws inside the try and is logged,
        /// leaving an empty collection.
        /// </summary>
        public TextInfoCollection(TextInfo[] textInfoList)
        {
            try
            {
                foreach (TextInfo item in textInfoList)
                {
                    this.Add(item);
                }
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] TextInfoCollection fail {0}", ex.Message));
            }
        }

        public TextInfoCollection() { }
    }

    public class ColorTextLabel : TextBlock
    {
        static ColorTextLabel()
        {
            // Makes WPF look up a style keyed by ColorTextLabel's own type instead of inheriting
            // TextBlock's default style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorTextLabel), new FrameworkPropertyMetadata(typeof(ColorTextLabel)));
        }

        /// <summary>
        /// No default value is given, so the property starts null and RefreshInlines returns early
        /// until a collection is set.
        /// </summary>
        public static readonly DependencyProperty textColorItemsProperty = DependencyProperty.Register(
            "textColorItems",
            typeof(TextInfoCollection),
            typeof(ColorTextLabel),
            new PropertyMetadata(OnTextInfoListChanged)
            );
        public TextInfoCollection textColorItems
        {
            get { return (TextInfoCollection)GetValue(textColorItemsProperty); }
            set { SetValue(textColorItemsProperty, value); }
        }

        private static void OnTextInfoListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var control = (ColorTextLabel)d;
                control.RefreshInlines();
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel OnTextInfoListChanged fail {0}", ex.Message));
            }
        }

        private void RefreshInlines()
        {
            try
            {
                // Clearing first makes each rebuild replace the previous segments rather than
                // append to them.
                if (Inlines != null && Inlines.Count > 0)
                {
                    Inlines.Clear();
                }
                if (textColorItems == null)
                    return;
                foreach (TextInfo ci in textColorItems)
                {
                    try
                    {
                        Run run = new Run(ci.text);
                        // The string goes through ColorConverter, so a form such as "#FFFF0000"
                        // gives opaque red. An unparsable string throws here and drops only this
                        // segment.
                        Color true_color = (Color)ColorConverter.ConvertFromString(ci.color);
                        run.Foreground = new SolidColorBrush(true_color);

                        if (ci.link != null && ci.link.Length > 0)
                        {
                            var hyperlink = new Hyperlink(run);
                            // UriBuilder assumes an http scheme when the link string has none, so
                            // a bare host name still produces a usable Uri.
                            hyperlink.NavigateUri = new UriBuilder(ci.link).Uri;
                            if (!ci.linkUnderLine)
                            {
                                // Null removes the underline a Hyperlink shows by default.
                                hyperlink.TextDecorations = null;//no underline
                            }
                            else
                            {
                                // The gradient runs between two identical colours, so it draws as
                                // a solid line. A new Pen has a thickness of 1.
                                Pen pen = new Pen();
                                pen.Brush = new LinearGradientBrush(true_color, true_color, new Point(0, 5), new Point(1, 10));
                                TextDecoration textDecoration = new TextDecoration();
                                textDecoration.Pen = pen;
                                TextDecorationCollection td = new TextDecorationCollection();
                                td.Add(textDecoration);
                                hyperlink.TextDecorations = td;//underline in the text colour
                            }
                            //open the link when the hyperlink is clicked
                            hyperlink.RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(UlrLink_RequestNavigate);
                            // The Run keeps its locally set Foreground inside the Hyperlink, so
                            // the segment colour wins over the hyperlink's default colour.
                            Inlines.Add(hyperlink);
                        }
                        else
                        {
                            Inlines.Add(run);
                        }
                    }
                    catch (Exception ex)
                    {
                        Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines insert TextInfo fail {0}", ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines fail {0}", ex.Message));
            }
        }
        void UlrLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // UseShellExecute hands the URI to the operating system's default handler. Setting
                // Handled stops the navigation request from being processed further.
                System.Diagnostics.Process.Start(new ProcessStartInfo((sender as Hyperlink).NavigateUri.ToString()) { UseShellExecute = true });
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel click link fail {0}", ex.Message));
            }
        }
    }
}
