/*
 * Chooses a dark background brush for a noble user from the bound noble object and a parameter
 * string that must be "chat" or "horse". Input is normalised through
 * NobleCommon.GenerateNobleLevelInfoByObject. Attribute type 66 takes a fixed brush, levels 1 to 6
 * each take their own colour, and every other case returns Colors.Transparent. Per-level brushes
 * are created on first request and kept in two static dictionaries, one per parameter value,
 * shared by all uses of the converter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.AngleLive.Converter
{
    internal class NobleLevelToBackground : IValueConverter
    {
        /// <summary>
        /// Lazy's default constructor creates the single instance that Instance hands out.
        /// </summary>
        private static Lazy<NobleLevelToBackground> lazyInstance = new Lazy<NobleLevelToBackground>();
        /// <summary>
        /// Per-level brush caches for the "horse" and "chat" parameters; keys are levels 1 to 6,
        /// and each key is added at most once.
        /// </summary>
        private static Dictionary<int, SolidColorBrush> dictDarkBgHorse = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictDarkBgChat = new Dictionary<int, SolidColorBrush>();

        /// <summary>
        /// Attribute type 66 uses these two brushes; they share one opaque colour but are separate
        /// objects.
        /// </summary>
        private static SolidColorBrush godLevelHorseDarkBrush = new SolidColorBrush(Color.FromArgb(255, 0x3B, 0x36, 0x1D));
        private static SolidColorBrush godLevelChatDarkBrush = new SolidColorBrush(Color.FromArgb(255, 0x3B, 0x36, 0x1D));

        public static NobleLevelToBackground Instance
        {
            get { return lazyInstance.Value; }
        }

        /// <summary>
        /// For example, a NobleInfo with iNobleLevel 3 and the parameter "chat" creates the
        /// 0x273647 brush on the first call, then returns that same object on every later call.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Both value and parameter are required, because the parameter decides which cache
                // and colour set is used.
                if (value == null || parameter == null)
                {
                    return Colors.Transparent;
                }
                // Null here means the value was neither a NobleInfo nor a NobleLevelInfo; that
                // case falls through to the transparent result at the end.
                var noble = NobleCommon.GenerateNobleLevelInfoByObject(value);
                if (noble != null)
                {
                    // Attribute type 66 is checked before the level, so it overrides whatever
                    // level the object also carries.
                    if (noble.iAttrType == 66)
                    {
                        // The parameter is matched exactly and case-sensitively, so "Chat" would
                        // give transparent.
                        if (parameter.ToString() == "chat")
                        {
                            return godLevelChatDarkBrush;
                        }
                        else if (parameter.ToString() == "horse")
                        {
                            return godLevelHorseDarkBrush;
                        }
                        else
                        {
                            return Colors.Transparent;
                        }
                    }
                    int nLevel = noble.iNobleLevel;
                    // Zero or negative levels get no background colour.
                    if (nLevel <= 0)
                    {
                        return Colors.Transparent;
                    }
                    // Local aliases for the static caches; adding through them updates the shared
                    // dictionaries.
                    var dictChat = NobleLevelToBackground.dictDarkBgChat;
                    var dictHorse = NobleLevelToBackground.dictDarkBgHorse;
                    switch (nLevel)
                    {
                        // Each level case follows the same pattern: create the brush on the first
                        // request for that parameter, store it, then return the cached instance so
                        // later bindings share one brush object.
                        case 1:
                            {
                                if (parameter.ToString() == "chat")
                                {
                                    if (!dictChat.ContainsKey(nLevel))
                                    {
                                        // The first level-1 "chat" request adds the brush; a
                                        // second request skips the Add and reads the same entry,
                                        // which also keeps Add from throwing on a duplicate key.
                                        dictChat.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x47, 0x32, 0x25)));
                                    }
                                    return dictChat[nLevel];
                                }
                                else if (parameter.ToString() == "horse")
                                {
                                    if (!dictHorse.ContainsKey(nLevel))
                                    {
                                        dictHorse.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x47, 0x32, 0x25)));
                                    }
                                    return dictHorse[nLevel];
                                }
                                // Reached when the parameter is neither "chat" nor "horse"; the
                                // break leads to the transparent return after the try.
                                break;
                            }
                        // Level 2 uses one colour for both chat and horse, cached separately in
                        // each dictionary.
                        case 2:
                            {
                                if (parameter.ToString() == "chat")
                                {
                                    if (!dictChat.ContainsKey(nLevel))
                                    {
                                        dictChat.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x2B, 0x3B, 0x21)));
                                    }
                                    return dictChat[nLevel];
                                }
                                else if (parameter.ToString() == "horse")
                                {
                                    if (!dictHorse.ContainsKey(nLevel))
                                    {
                                        dictHorse.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x2B, 0x3B, 0x21)));
                                    }
                                    return dictHorse[nLevel];
                                }
                                break;
                            }
                        // Level 3 likewise shares one colour across both parameters.
                        case 3:
                            {
                                if (parameter.ToString() == "chat")
                                {
                                    if (!dictChat.ContainsKey(nLevel))
                                    {
                                        dictChat.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x27, 0x36, 0x47)));
                                    }
                                    return dictChat[nLevel];
                                }
                                else if (parameter.ToString() == "horse")
                                {
                                    if (!dictHorse.ContainsKey(nLevel))
                                    {
                                        dictHorse.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x27, 0x36, 0x47)));
                                    }
                                    return dictHorse[nLevel];
                                }
                                break;
                            }
                        // Level 4 uses one colour for both parameters, again stored once per
                        // dictionary.
                        case 4:
                            {
                                if (parameter.ToString() == "chat")
                                {
                                    if (!dictChat.ContainsKey(nLevel))
                                    {
                                        dictChat.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x47, 0x24, 0x29)));
                                    }
                                    return dictChat[nLevel];
                                }
                                else if (parameter.ToString() == "horse")
                                {
                                    if (!dictHorse.ContainsKey(nLevel))
                                    {
                                        dictHorse.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x47, 0x24, 0x29)));
                                    }
                                    return dictHorse[nLevel];
                                }
                                break;
                            }
                        // Level 5 follows the same pattern with its own colour.
                        case 5:
                            {
                                if (parameter.ToString() == "chat")
                                {
                                    if (!dictChat.ContainsKey(nLevel))
                                    {
                                        dictChat.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x42, 0x23, 0x40)));
                                    }
                                    return dictChat[nLevel];
                                }
                                else if (parameter.ToString() == "horse")
                                {
                                    if (!dictHorse.ContainsKey(nLevel))
                                    {
                                        dictHorse.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x42, 0x23, 0x40)));
                                    }
                                    return dictHorse[nLevel];
                                }
                                break;
                            }
                        // Level 6 is the only level whose chat and horse colours differ: chat is
                        // 0x472A1D and horse is 0x472F24.
                        case 6:
                            {
                                if (parameter.ToString() == "chat")
                                {
                                    if (!dictChat.ContainsKey(nLevel))
                                    {
                                        dictChat.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x47, 0x2A, 0x1D)));
                                    }
                                    return dictChat[nLevel];
                                }
                                else if (parameter.ToString() == "horse")
                                {
                                    if (!dictHorse.ContainsKey(nLevel))
                                    {
                                        dictHorse.Add(nLevel, new SolidColorBrush(Color.FromArgb(255, 0x47, 0x2F, 0x24)));
                                    }
                                    return dictHorse[nLevel];
                                }
                                break;
                            }
                        // Levels above 6 have no colour and are transparent.
                        default:
                            {
                                return Colors.Transparent;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged by message only, and the caller then gets transparent.
                LogHelper.LogError(ex.Message);
            }

            // Reached after a recognised level with an unknown parameter, after an exception, or
            // when the value could not be normalised.
            return Colors.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null; //do not use
        }
    }
}
