/*
 * Renders a sequence of differently coloured text pieces, some of them clickable links, inside one
 * TextBlock. TextInfo describes one piece by colour string, text, optional link and underline
 * flag, and TextInfoCollection is an observable list of them. ColorTextLabel exposes that list as
 * the textColorItems dependency property. Each time the property is assigned, the change callback
 * rebuilds the label's Inlines from scratch, and a clicked link opens through the system shell.
 * Adding to or removing from an already assigned collection does not trigger a rebuild, because
 * only the property change is observed, not CollectionChanged.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;

namespace DaldeVio.Module.Search.UI
{
    ///
    /// 用于区别各类不同样式的文本拼接
    ///
    public class TextInfo
    {
        public string text = "";
        /// <summary>
        /// Default colour in #AARRGGBB form: white at alpha 0x8C. Any string that ColorConverter
        /// accepts works here; any other string makes the piece be skipped at render time.
        /// </summary>
        public string color = "#8CFFFFFF";
        public string link = "";
        public bool linkUnderLine = false;              // 链接的Text属性是否添加下方划线
        /// <summary>
        /// Colour comes before text in the argument order.
        /// </summary>
        public TextInfo(string _color, string _text, string _link = "", bool _linkUnderLine = false)
        {
            text = _text;
            color = _color;
            link = _link;
            linkUnderLine = _linkUnderLine;
        }
    }

    ///
    /// TextInfo集合
    ///
    public class TextInfoCollection : System.Collections.ObjectModel.ObservableCollection<TextInfo>
    {
        /// <summary>
        /// Copies the array in order. A null array throws inside the try, which leaves an empty
        /// collection and only writes the error to the debugger.
        /// </summary>
        public TextInfoCollection(TextInfo[] textInfoList)
        {
            try
            {
                foreach (TextInfo item in textInfoList)
                {
                    Add(item);
                }
            }
            catch (System.Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] TextInfoCollection fail In TitleLayout.SearchCtrl.UI {0}", ex.Message));
            }
        }

        public TextInfoCollection()
        {

        }
    }

    public class ColorTextLabel : TextBlock
    {
        public static readonly DependencyProperty textColorItemsProperty;

        static ColorTextLabel()
        {
            // Registered with no default value, so textColorItems starts as null and the label
            // shows nothing until a collection is assigned.
            textColorItemsProperty = DependencyProperty.Register(
                                              "textColorItems",
                                              typeof(TextInfoCollection),                 // Property type
                                              typeof(ColorTextLabel),                // Owner class type
                                              new PropertyMetadata(OnTextInfoListChanged)
                                              );

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorTextLabel), new FrameworkPropertyMetadata(typeof(ColorTextLabel)));
        }

        public TextInfoCollection textColorItems
        {
            get { return (TextInfoCollection)GetValue(textColorItemsProperty); }
            set { SetValue(textColorItemsProperty, value); }
        }

        private static void OnTextInfoListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                ColorTextLabel selfLabel = (ColorTextLabel)d;
                selfLabel.RefreshInlines();
            }
            catch (System.Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel OnTextInfoListChanged fail {0}", ex.Message));
            }
        }

        private void RefreshInlines()
        {
            try
            {
                // Clearing first makes each rebuild replace the previous content instead of
                // appending to it.
                if (Inlines != null && Inlines.Count > 0)
                {
                    Inlines.Clear();
                }
                if (textColorItems == null)
                {
                    return;
                }
                foreach (TextInfo item in textColorItems)
                {
                    // Per-piece try: one bad colour or link drops only that piece, and the rest
                    // still render.
                    try
                    {
                        Run run = new System.Windows.Documents.Run(item.text);
                        Color color = (Color)ColorConverter.ConvertFromString(item.color);
                        run.Foreground = new SolidColorBrush(color);
                        if (!string.IsNullOrEmpty(item.link))
                        {
                            System.Windows.Documents.Hyperlink hyperlink = new System.Windows.Documents.Hyperlink(run);

                            hyperlink.NavigateUri = new UriBuilder(item.link).Uri;
                            if (item.linkUnderLine == false)
                            {
                                // Null removes the underline that a Hyperlink draws by default.
                                hyperlink.TextDecorations = null;
                            }
                            else
                            {
                                //设置下划线
                                Pen underLinePen = new Pen();
                                // Both gradient stops use the run's colour, so the underline is a
                                // solid line in the text colour at the pen's default thickness.
                                underLinePen.Brush = new LinearGradientBrush(color, color, new Point(0, 5), new Point(1, 10));
                                TextDecoration decoration = new TextDecoration();
                                decoration.Pen = underLinePen;
                                TextDecorationCollection collection = new TextDecorationCollection();
                                collection.Add(decoration);
                                hyperlink.TextDecorations = collection;
                            }

                            // Each rebuild creates new Hyperlink objects, so the handler is
                            // attached once per link.
                            hyperlink.RequestNavigate += UlrLink_RequestNavigate;
                            Inlines.Add(hyperlink);
                        }
                        else
                        {
                            Inlines.Add(run);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines insert TextInfo fail {0}", ex.Message));
                    }
                }
            }
            catch (System.Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel RefreshInlines insert TextInfo fail {0}", ex.Message));
            }
        }
        /// <summary>
        /// Starts the link's URI with UseShellExecute set, which hands it to the system's default
        /// handler, since starting a URL needs shell execution. Marking the event handled stops it
        /// from routing further. Failures, including a sender that is not a Hyperlink, are only
        /// written to the debugger.
        /// </summary>
        private void UlrLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Hyperlink link = sender as Hyperlink;
                ProcessStartInfo f = new ProcessStartInfo()
                {
                    FileName = link.NavigateUri.ToString(),
                    UseShellExecute = true
                };
                Process.Start(f);
                e.Handled = true;
            }
            catch (System.Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] ColorTextLabel click link fail {0}", ex.Message));
            }
        }
    }
}
