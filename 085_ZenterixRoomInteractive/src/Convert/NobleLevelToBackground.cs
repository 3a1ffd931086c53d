/*
 * Picks the background brush for a noble user's entry in the public chat or in the marquee, chosen
 * by the parameter "chat" or "horse". Convert parses the bound value with
 * NobleCommon.GenerateNobleLevelInfoByObject and gives attribute type 66 its own fixed brushes.
 * Otherwise it colours levels 1 to 6 according to the skin style. Level brushes are built on first
 * request and kept in static dictionaries, one pair per skin, and every instance shares them. Null
 * input, a failed parse, a level of zero or less, a level above 6, an unknown part or an exception
 * all fall back to transparent.
 */
extern alias anglelive;
using Zenterix.Converter.Interface;
using NobleCommon = anglelive::Zenterix.AngleLive.Converter.NobleCommon;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Convert
{
    class NobleLevelToBackground : IValueConverter
    {
        /// <summary>
        /// Caches keyed by noble level, separated by skin and by target, so the same level can hold
        /// a different brush in each of the four.
        /// </summary>
        private static Dictionary<int, SolidColorBrush> dictLightBgHorse = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictLightBgChat = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictDarkBgHorse = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictDarkBgChat = new Dictionary<int, SolidColorBrush>();


        /// <summary>
        /// The attribute type 66 brushes are created once with the class. Each skin uses a single
        /// colour for both targets, held in two separate fields.
        /// </summary>
        private static SolidColorBrush godLevelHorseLightBrush = new SolidColorBrush(Color.FromArgb(255, 255, 252, 233));//浅色皮肤 跑马灯底色
        private static SolidColorBrush godLevelChatLightBrush = new SolidColorBrush(Color.FromArgb(255, 255, 252, 233));//浅色皮肤 公屏底色
        private static SolidColorBrush godLevelHorseDarkBrush = new SolidColorBrush(Color.FromArgb(255, 59, 54, 29));//深色皮肤 跑马灯底色
        private static SolidColorBrush godLevelChatDarkBrush = new SolidColorBrush(Color.FromArgb(255, 59, 54, 29));//深色皮肤 公屏底色
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Both the value and the target name are needed; without either, the element gets
                // no visible background.
                if (value == null || parameter==null)
                {
                    return Colors.Transparent;
                }
                // A null parse result is treated like missing input.
                var message = NobleCommon.GenerateNobleLevelInfoByObject(value);
                if (message==null)
                {
                    return Colors.Transparent;
                }
                // Attribute type 66 is handled before the level check, so such a value is coloured
                // even when iNobleLevel is zero or negative.
                if (message.iAttrType == 66)
                {
                    if (parameter.ToString() == "chat")
                    {
                        if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                            return godLevelChatDarkBrush;
                        else
                            return godLevelChatLightBrush;
                    }
                    else if (parameter.ToString() == "horse")
                    {
                        if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                            return godLevelHorseDarkBrush;
                        else
                            return godLevelHorseLightBrush;
                    }
                    else
                    {
                        // Any parameter other than "chat" or "horse" gets no background for
                        // attribute type 66.
                        return Colors.Transparent;
                    }
                }
                int level = message.iNobleLevel;
                // Levels of zero or below return at once, before the skin dictionaries are chosen.
                if (level <= 0)
                {
                    return Colors.Transparent;
                }

                Dictionary<int, SolidColorBrush> dictChat;
                Dictionary<int, SolidColorBrush> dictHorse;
                // The dictionaries are selected from the skin style at this call. After a skin
                // change, the other set is filled, and the brushes built for the previous skin
                // stay cached but unused until that skin returns.
                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                {
                    dictChat = dictDarkBgChat;
                    dictHorse = dictDarkBgHorse;
                }
                else
                {
                    dictChat = dictLightBgChat;
                    dictHorse = dictLightBgHorse;
                }
                // Every case follows the same steps: if the level is missing from the chosen
                // dictionary, add a brush for the current skin, then return the cached entry. For
                // level 3 with "horse" in the non-HeiSe skin, the first call adds ARGB 245,250,255
                // to dictLightBgHorse, and later calls return that same brush object.
                switch (level)
                {
                    // For levels 1 to 5 the chat and horse colours are the same within a skin, but
                    // each dictionary holds its own brush object.
                    case 1:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 50, 37)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 253, 247, 243)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "horse")
                        {
                            if (!dictHorse.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 50, 37)));
                                else
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 253, 247, 243)));
                            }
                            return dictHorse[level];
                        }
                        // An unknown target name breaks out of the switch and reaches the
                        // transparent return at the end.
                        break;
                    case 2:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 43, 59, 33)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 247, 255, 242)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "horse")
                        {
                            if (!dictHorse.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 43, 59, 33)));
                                else
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 247, 255, 242)));
                            }
                            return dictHorse[level];
                        }
                        break;
                    case 3:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 39, 54, 71)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 245, 250, 255)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "horse")
                        {
                            if (!dictHorse.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 39, 54, 71)));
                                else
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 245, 250, 255)));
                            }
                            return dictHorse[level];
                        }
                        break;
                    case 4:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 36, 41)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 245, 247)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "horse")
                        {
                            if (!dictHorse.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 36, 41)));
                                else
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 245, 247)));
                            }
                            return dictHorse[level];
                        }
                        break;
                    case 5:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 66, 35, 64)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 243, 254)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "horse")
                        {
                            if (!dictHorse.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 66, 35, 64)));
                                else
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 243, 254)));
                            }
                            return dictHorse[level];
                        }
                        break;
                    case 6:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 42, 29)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 242, 233)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "horse")
                        {
                            if (!dictHorse.ContainsKey(level))
                            {
                                // Level 6 is the only level whose HeiSe marquee colour, ARGB
                                // 71,47,36, differs from its HeiSe chat colour, ARGB 71,42,29.
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == MsgBus.SkinStyle.HeiSe)
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 47, 36)));
                                else
                                    dictHorse.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 242, 233)));
                            }
                            return dictHorse[level];
                        }
                        break;
                    default:
                        // Levels above 6 have no colour of their own and stay transparent.
                        return Colors.Transparent;
                }
            }
            catch (Exception)
            {

            }
            // Reached after a swallowed exception or after an unknown target name for levels 1 to
            // 6.
            return Colors.Transparent;
        }

        /// <summary>
        /// Writing back from the view is not supported and gives null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
