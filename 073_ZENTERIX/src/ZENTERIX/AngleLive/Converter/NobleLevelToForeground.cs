/*
 * Chooses the text brush for a noble user from a bound noble object, with no parameter. Input is
 * normalised through NobleCommon.GenerateNobleLevelInfoByObject. Attribute type 66 returns a fixed
 * orange-gold brush, levels 1 to 6 each return their own opaque colour, and everything else
 * returns a white default that is about 70% opaque. Level brushes are created on first request and
 * then cached in one static dictionary shared by all uses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.AngleLive.Converter
{
    internal class NobleLevelToForeground : IValueConverter
    {
        private static Lazy<NobleLevelToForeground> lazyInstance = new Lazy<NobleLevelToForeground>();
        /// <summary>
        /// Cache from noble level to text brush; each level from 1 to 6 is added at most once, on
        /// its first request.
        /// </summary>
        private static Dictionary<int, SolidColorBrush> dictDarkForeChat = new Dictionary<int, SolidColorBrush>();
        private static SolidColorBrush godLevelDarkBrush = new SolidColorBrush(Color.FromArgb(255, 255, 180, 30));
        /// <summary>
        /// Default text brush: white with alpha 179 of 255, about 70% opaque.
        /// </summary>
        private static SolidColorBrush normalBrush1 = new SolidColorBrush(Color.FromArgb(179, 255, 255, 255));

        public static NobleLevelToForeground Instance
        {
            get { return lazyInstance.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Unlike the background converter, no parameter is needed, so only a null value
                // short-circuits.
                if (value == null)
                {
                    return normalBrush1;
                }

                // Any value that is neither noble type, including an unset value, yields null here
                // and ends at the default brush.
                var noble = NobleCommon.GenerateNobleLevelInfoByObject(value);
                if (noble != null)
                {
                    // Attribute type 66 wins over the level, so a level-3 object with type 66
                    // still gets the gold brush.
                    if (noble.iAttrType == 66)
                    {
                        return godLevelDarkBrush;
                    }
                    int nLevel = noble.iNobleLevel;
                    // Levels of zero or less fall back to the default text colour.
                    if (nLevel <= 0)
                    {
                        return normalBrush1;
                    }
                    var dict = NobleLevelToForeground.dictDarkForeChat;
                    switch (nLevel)
                    {
                        // Each case checks the cache before adding, which both reuses the brush
                        // and avoids a duplicate-key exception from Add; for example, the first
                        // level-2 request stores the 0x37BC57 brush, and later requests return it.
                        case 1:
                            {
                                if (!dict.ContainsKey(nLevel))
                                {
                                    dict.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0xD8, 0x8B, 0x72)));
                                }
                                return dict[nLevel];
                            }
                        case 2:
                            {
                                if (!dict.ContainsKey(nLevel))
                                {
                                    dict.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x37, 0xBC, 0x57)));
                                }
                                return dict[nLevel];
                            }
                        case 3:
                            {
                                if (!dict.ContainsKey(nLevel))
                                {
                                    dict.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x98, 0xCE, 0xFF)));
                                }
                                return dict[nLevel];
                            }
                        case 4:
                            {
                                if (!dict.ContainsKey(nLevel))
                                {
                                    dict.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0xFF, 0x54, 0x95)));
                                }
                                return dict[nLevel];
                            }
                        case 5:
                            {
                                if (!dict.ContainsKey(nLevel))
                                {
                                    dict.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0xCD, 0x65, 0xFE)));
                                }
                                return dict[nLevel];
                            }
                        case 6:
                            {
                                if (!dict.ContainsKey(nLevel))
                                {
                                    dict.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0xFF, 0x9B, 0x4A)));
                                }
                                return dict[nLevel];
                            }
                        // Levels above 6 break out and reach the default brush below.
                        default:
                            {
                                break;
                            }
                    }
                }
            }
            catch (Exception) { }

            return normalBrush1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null; //do not use
        }
    }
}
