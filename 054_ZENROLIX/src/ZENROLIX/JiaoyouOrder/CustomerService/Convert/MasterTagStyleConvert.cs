/*
 * Maps a numeric tag type to a named style and fetches that style from the application resources.
 * The constructor merges the tag style dictionary into the application's resources so that
 * FindResource in Convert can resolve those keys. Convert therefore relies on an instance having
 * been constructed first, which reading Instance does.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class MasterTagStyleConvert : IValueConverter
    {
        private static readonly Lazy<MasterTagStyleConvert> Lazy = new(() => { return new MasterTagStyleConvert(); });
        public static MasterTagStyleConvert Instance { get { return Lazy.Value; } }

        public MasterTagStyleConvert()
        {
            try
            {
                // If loading or merging throws, the exception is swallowed. Every later lookup in
                // Convert then fails and returns null.
                ResourceDictionary dictionary = Application.LoadComponent(new Uri("/ZENROLIX;Component/Style/PeiWanMasterTagStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                Application.Current.Resources.MergedDictionaries.Add(dictionary);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Types 1 to 3 each get their own style key. Any other value, including 0 from a failed
        /// parse, maps to "NoneTypeTagStyle".
        /// </summary>
        private string GetStyleNameByType(int iType)
        {
            try
            {
                switch (iType)
                {
                    case 1:
                        return "IconTypeTagStyle";
                    case 2:
                        return "TextTypeTagStyle";
                    case 3:
                        return "GamePerformanceTypeTagStyle";
                }
            }
            catch
            {
            }
            return "NoneTypeTagStyle";
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            try
            {
                int iType;
                int.TryParse(value.ToString(), out iType);
                string strStyleName = GetStyleNameByType(iType);
                // FindResource throws when the key is not found, and the catch below turns that
                // into a null result.
                return Application.Current.FindResource(strStyleName);
            }
            catch
            {
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
