/*
 * Converts a binding value of the form level@flag@bid@zero@customFlag@floorExter@extinguished into
 * a fan-badge image through BagdeIcon.Instance.GetFansIcon. Only the first two fields are
 * required; missing or unparseable later fields fall back to 0, false or an empty string.
 */
using BelvaTra.NobleAgent;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace BelvaTra.UI.Converter
{
    public class FansToImage : IValueConverter
    {
        private static Lazy<FansToImage> lazyInstance = new Lazy<FansToImage>(() =>
        {
            return new FansToImage();
        });

        public static FansToImage Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage? bmp = null;
            try
            {
                string strContext = value.ToString();
                if (strContext.Contains("@"))
                {
                    // Empty segments are kept, so "12@1" yields two parts and "12@1@" yields
                    // three, with an empty bid that parses to 0.
                    string[] arr = strContext.Split("@");
                    if (arr.Length < 2)
                    {
                        return null;
                    }

                    // TryParse results are ignored, so a bad level leaves 0, for which GetFansIcon
                    // returns null unless the zero-badge field is true. Example:
                    // "12@1@9001@False@1@@0" requests level 12, flag 1 and bid 9001 on the custom
                    // path with no floor text.
                    int.TryParse(arr[0], out int level);
                    int.TryParse(arr[1], out int sf);
                    long bid = 0;
                    if (arr.Length >= 3)
                    {
                        long.TryParse(arr[2], out bid);
                    }

                    bool bZeroBadge = false;
                    if (arr.Length >= 4)
                    {
                        bool.TryParse(arr[3], out bZeroBadge);
                    }

                    int iCustomBadgeFlag = 0;
                    if (arr.Length >= 5)
                    {
                        int.TryParse(arr[4], out iCustomBadgeFlag);
                    }

                    string sFloorExter = "";
                    if (arr.Length >= 6)
                    {
                        sFloorExter = arr[5];
                    }

                    int iExtinguished = 0;
                    if (arr.Length >= 7)
                    {
                        int.TryParse(arr[6], out iExtinguished);
                    }

                    bmp = BagdeIcon.Instance.GetFansIcon(level, bid, sf, iCustomBadgeFlag, bZeroBadge, sFloorExter, iExtinguished);
                    return bmp;
                }
            }
            catch
            {
            }

            // A null value, a string without "@", or any exception ends here with null.
            return bmp;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
