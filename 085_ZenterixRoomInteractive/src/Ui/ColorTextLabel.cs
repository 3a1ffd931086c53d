/*
 * Renders coloured text fragments, some of them clickable links, inside one TextBlock. TextInfo
 * describes a fragment and TextInfoCollection holds them. ColorTextLabel rebuilds all its Inlines
 * whenever textColorItems is assigned a different collection. Adding to or removing from the
 * collection already assigned does not rebuild, since only the property change is handled.
 * Failures go to Debugger.Log, which only reaches an attached debugger, and a bad fragment is
 * skipped without stopping the rest.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Ui
{
    public class TextInfo
    {
        /// <summary>
        /// Every field is set here, so the field initialisers below are overwritten for any
        /// instance built this way. An empty link means plain text.
        /// </summary>
        public TextInfo(string color,string text,string link="",bool linkUnderLine=false)
        {
            this.text = text;
            this.color = color;
            this.link = link;
            this.linkUnderLine = linkUnderLine;
        }
        public string text = "";
        public string color = "0F000000";
        public string link = "";
        public bool linkUnderLine = false;
    }
    public class TextInfoCollection : ObservableCollection<TextInfo>
    {
        /// <summary>
        /// A null array makes the foreach throw. The exception is logged and the collection stays
        /// empty instead of failing construction. Items keep array order.
        /// </summary>
        public TextInfoCollection(TextInfo[] textInfoList)
        {
            try
            {
                foreach (var item in textInfoList)
                {
                    this.Add(item);
                }
            }
            catch(Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] TextInfoCollection fail {0}", ex.Message));
            }
            
        }
        public TextInfoCollection()
        {
        }

       
    }
    public class ColorTextLabel : System.Windows.Controls.TextBlock
    {
        static ColorTextLabel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorTextLabel), new FrameworkPropertyMetadata(typeof(ColorTextLabel)));
        }

        public static readonly DependencyProperty textColorItemsProperty = DependencyProperty.Register("textColorItems", typeof(TextInfoCollection), typeof(ColorTextLabel), new PropertyMetadata(new PropertyChangedCallback(OnTextInfoListChanged)));
        public TextInfoCollection textColorItems
        {
            get { return (TextInfoCollection)GetValue(textColorItemsProperty); }
            set { SetValue(textColorItemsProperty, value); }
        }

        private static void OnTextInfoListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                ((ColorTextLabel)d).RefreshInlines();
            }
            catch(Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel OnTextInfoListChanged fail {0}", ex.Message));
            }
        }

        private void RefreshInlines()
        {
            try
            {
                // Existing inlines are removed first, so each rebuild starts from nothing. A null
                // collection therefore leaves the label empty.
                if (this.Inlines != null && this.Inlines.Count > 0)
                {
                    this.Inlines.Clear();
                }
                if(this.textColorItems==null)
                {
                    return;
                }
                foreach (var item in this.textColorItems)
                {
                    try
                    {
                        var run = new Run(item.text);
                        // ConvertFromString accepts forms such as "#FFFF0000" or a named colour.
                        // An unparseable string throws, the inner catch logs it, and only this
                        // fragment is skipped.
                        Color color = (Color)ColorConverter.ConvertFromString(item.color);
                        run.Foreground = new SolidColorBrush(color);
                        if (item.link != null && item.link.Length > 0)
                        {

                            var ulrLink = new Hyperlink(run);
                            // UriBuilder adds an http scheme when the link has none. A string it
                            // cannot parse throws and drops this fragment.
                            ulrLink.NavigateUri = new UriBuilder(item.link).Uri;
                            if (item.linkUnderLine == false)
                            {

                                // Setting null removes the Hyperlink's default underline.
                                ulrLink.TextDecorations = null;
                            }
                            else
                            {
                                Pen p = new Pen();
                                // Both gradient stops use the fragment's colour, so the line is
                                // drawn in the text colour. A new TextDecoration defaults to the
                                // underline position.
                                p.Brush = new LinearGradientBrush(color, color, new Point(0, 5), new Point(1, 10));
                                TextDecoration td = new TextDecoration();
                                td.Pen = p;//下划线的线
                                TextDecorationCollection tdCol = new TextDecorationCollection();
                                tdCol.Add(td);
                                ulrLink.TextDecorations = tdCol;
                            }
                            ulrLink.RequestNavigate += UlrLink_RequestNavigate;
                            this.Inlines.Add(ulrLink);
                        }
                        else
                        {
                            this.Inlines.Add(run);
                        }

                    }
                    catch(Exception ex)
                    {
                        Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines insert TextInfo fail {0}", ex.Message));
                    }
                }

            }
            catch(Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines fail {0}",ex.Message));
            }
     
        }

        private void UlrLink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            try
            {
                var link = sender as Hyperlink;
                // With UseShellExecute the URI is opened by the system's default handler for it.
                // Handled stops the event from bubbling further, and a failed launch is only
                // logged.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = link.NavigateUri.ToString(),
                    UseShellExecute = true,
                });
                e.Handled = true;
            }
            catch(Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel click link fail {0}", ex.Message));
            }
          
        }
    }
}
