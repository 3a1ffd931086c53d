/*
 * Multi-value converter that reads up to seven bound values as a fan badge description and asks
 * BagdeIcon.Instance.GetFansIcon for the matching image. The first three values are badge level,
 * sign flag and world id. The next four are optional and fall back to false, 0, an empty string
 * and 0 when fewer values are bound. Any exception is caught and yields null, so the binding gets
 * no image.
 */
using BelvaTra.NobleAgent;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.ChatView.Converter
{
    public class FansToImage_Bridge : IMultiValueConverter
    {
        /// <summary>
        /// The instance is created on first access of Instance, and Lazy's default mode makes that
        /// creation thread-safe.
        /// </summary>
        private static Lazy<FansToImage_Bridge> lazyInstance = new Lazy<FansToImage_Bridge>(() => new FansToImage_Bridge());
        public static FansToImage_Bridge Instance { get => lazyInstance.Value; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length < 2)
                {
                    return null;
                }

                if (values[0] == null || values[1] == null)
                {
                    return null;
                }

                // UnsetValue means a source is not resolved yet, and parsing its text would
                // silently give zero, so the converter stops here.
                if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
                {
                    return null;
                }

                // A failed parse leaves zero; for example, "abc" gives level 0, which is still
                // passed on to GetFansIcon.
                int.TryParse(values[0].ToString(), out int iOwnerBadgeLevel);
                int.TryParse(values[1].ToString(), out int iSignClan);
                long.TryParse(values[2].ToString(), out long lWorldId);

                bool bOwnerVFan = false;
                if (values.Length >= 4)
                {
                    bool.TryParse(values[3].ToString(), out bOwnerVFan);
                }

                int iSuperAnchor = 0;
                if (values.Length >= 5)
                {
                    int.TryParse(values[4].ToString(), out iSuperAnchor);
                }

                string sBitmapName = "";
                if (values.Length >= 6)
                {
                    sBitmapName = values[5].ToString();
                }

                int nHideHonor = 0;
                if (values.Length >= 7)
                {
                    int.TryParse(values[6].ToString(), out nHideHonor);
                }


                // The argument order differs from the values array, because world id is passed
                // before the sign flag.
                return BagdeIcon.Instance.GetFansIcon(
                    iOwnerBadgeLevel,
                    lWorldId,
                    iSignClan,
                    iSuperAnchor,
                    bOwnerVFan,
                    sBitmapName,
                    nHideHonor);
            }
            catch
            {
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
