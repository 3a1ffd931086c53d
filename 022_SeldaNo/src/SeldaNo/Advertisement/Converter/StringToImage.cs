/*
 * Turns a bound string into an object whose AsyncValue is filled in later with a downloaded image.
 * Convert gives up on null and on anything that is not an absolute URI, and otherwise hands the
 * URI and the converter parameter to a new AsyncTask. The AsyncTask constructor parses a width and
 * a name from the parameter and starts the load. When ImageFunc.GetPCDNImageAsync returns, the
 * result is stored and PropertyChanged is raised so that a binding on AsyncValue refreshes.
 */
namespace SeldaNo.Advertisement.Converter
{
    using BelvaTra.UI;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public class StringToImage : IValueConverter
    {
        /// <summary>
        /// Lazy creates one shared converter on first use of Instance, and creation is thread-safe.
        /// </summary>
        static readonly Lazy<StringToImage> lazy = new Lazy<StringToImage>(() => { return new StringToImage(); });
        public static StringToImage Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            string uri = value.ToString();
            // Relative or malformed strings such as "img/a.png" return null, so no load starts.
            if (string.IsNullOrEmpty(uri) || !Uri.IsWellFormedUriString(uri, UriKind.Absolute))
            {
                return null;
            }
            return new AsyncTask(uri, parameter);
        }

        /// <summary>
        /// The conversion is one-way, so nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public class AsyncTask : INotifyPropertyChanged
        {
            public AsyncTask(string uri, object param)
            {
                try
                {
                    int w = 0;
                    string businessName = "";
                    if (param != null)
                    {
                        // The parameter reads as width@name. For "#120@shop" the name becomes
                        // "shop", and "#120" loses every '#' and parses to a width of 120.
                        string strWidth = param.ToString();
                        int nIndex = strWidth.IndexOf("@");
                        if (nIndex != -1)
                        {
                            businessName = strWidth.Substring(nIndex+1);
                        }
                        string strInt = nIndex != -1 ? strWidth.Substring(0, nIndex) : strWidth;
                        if (strInt.Contains("#"))
                        {
                            strInt = strInt.Replace("#", "");
                        }
                        // A failed parse, such as "abc", leaves w at 0.
                        int.TryParse(strInt, out w);
                        
                    }
                    LoadImageAsync(uri, businessName, w, false, false);
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// This method is async void, so the constructor returns before the image arrives. Any
            /// exception is swallowed, which leaves AsyncValue null and raises no notification.
            /// </summary>
            private async void LoadImageAsync(string uri, string businessName, int w, bool bCache, bool bFile)
            {
                try
                {
                    AsyncValue = await ImageFunc.GetPCDNImageAsync(businessName, uri, w, bCache, bFile, 6000);
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(nameof(AsyncValue)));
                    }
                }
                catch(Exception)
                {
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;
            public Object AsyncValue { get; set; }
        }
    }
}
