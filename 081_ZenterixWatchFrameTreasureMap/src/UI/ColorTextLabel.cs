/*
 * A WPF text block that draws its text from a bindable list of coloured pieces instead of one
 * string. Assigning textColorItems fires a change callback. The callback clears the inlines and
 * rebuilds one Run per TextInfo, coloured from its colour string and wrapped in a Hyperlink when
 * the item has a link. Link clicks are handled here by passing the target address to
 * Process.Start. Errors are written to the debugger log, so a bad item is skipped and the
 * remaining items still render.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.Windows.Media;
namespace Zenterix.WatchFrame.TreasureMap.UI
{
    /// <summary>
    /// 可以显示不同颜色的文字
    /// </summary>
    public class ColorTextLabel : TextBlock
    {
        /// <summary>
        /// Holds the TextInfoCollection. Only replacing the whole value triggers a rebuild, because
        /// no CollectionChanged handler is attached, so adding items to the current collection does
        /// not refresh the text.
        /// </summary>
        public static readonly DependencyProperty textColorItemsProperty;
        static ColorTextLabel()
        {
            textColorItemsProperty = DependencyProperty.Register("textColorItems", typeof(TextInfoCollection), typeof(ColorTextLabel), new PropertyMetadata(new PropertyChangedCallback(OnTextInfoListChanged)));
            // Points the default style key at this type, so an implicit style for ColorTextLabel
            // applies instead of TextBlock's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorTextLabel), new FrameworkPropertyMetadata(typeof(ColorTextLabel)));

        }

        public TextInfoCollection textColorItems
        {
            get
            {
                return (TextInfoCollection)GetValue(textColorItemsProperty);
            }
            set
            {
                SetValue(textColorItemsProperty, value);
            }
        }

        /// <summary>
        /// A static change callback is required by the dependency property. It forwards to the
        /// instance and logs failures at level 3 instead of letting them escape into the property
        /// system.
        /// </summary>
        private static void OnTextInfoListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                ((ColorTextLabel)d).RefreshInlines();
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
                // Old inlines are removed first, so a null or empty list leaves the label blank.
                if (Inlines != null && Inlines.Count > 0)
                {
                    Inlines.Clear();
                }

                if (textColorItems == null)
                {
                    return;
                }

                foreach (var colorText in textColorItems)
                {
                    try
                    {
                        // The colour string must be something ColorConverter parses, such as
                        // #FF8800. Otherwise it throws, the inner catch logs it, and only this
                        // item is dropped.
                        Run textRun = new Run(colorText.text);
                        Color color1 = (Color)(ColorConverter.ConvertFromString(colorText.color));
                        textRun.Foreground = new SolidColorBrush(color1);
                        // A null or empty link gives a plain coloured Run.
                        if (colorText.link != null && colorText.link.Length > 0)
                        {
                            Hyperlink link = new Hyperlink(textRun);
                            // UriBuilder turns the string into an absolute Uri and assumes http
                            // when no scheme is given.
                            link.NavigateUri = new UriBuilder(colorText.link).Uri;
                            if (colorText.linkUnderLine == false)
                            {
                                // Setting TextDecorations to null removes the underline a
                                // Hyperlink has by default.
                                link.TextDecorations = null;
                            }
                            else
                            {
                                Pen pen = new Pen();
                                // A gradient between two identical colours paints as one solid
                                // colour, so the underline matches the text colour.
                                pen.Brush = new LinearGradientBrush(color1, color1, new Point(0d, 5d), new Point(1d, 10d));
                                TextDecoration td = new TextDecoration();
                                td.Pen = pen;
                                TextDecorationCollection tdc = new TextDecorationCollection();
                                tdc.Add(td);
                                link.TextDecorations = tdc;
                            }
                            // A Hyperlink outside a navigation host does not open its target by
                            // itself, so the click is routed to the handler below.
                            link.RequestNavigate += (ss, ee) => { UlrLink_RequestNavigate(ss, ee); };
                            Inlines.Add(link);
                        }
                        else
                        {
                            Inlines.Add(textRun);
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

        private void UlrLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Hands the link address to Process.Start, and Handled stops the event from
                // routing further. A failure to start is only logged.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo((sender as Hyperlink).NavigateUri.ToString()));
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel click link fail {0}", ex.Message));
            }
        }
    }
}
