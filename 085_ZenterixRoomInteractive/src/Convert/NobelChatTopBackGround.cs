/*
 * Picks the brush for the background, border or text of a pinned noble chat message, based on the
 * sender's noble info, the skin style and a string parameter. Convert parses the bound value with
 * NobleCommon.GenerateNobleLevelInfoByObject and gives attribute type 66 its own fixed brushes.
 * Otherwise it looks at the noble level, and only levels 4, 5 and 6 get colours. The parameter
 * chooses the part: "chat", "Bd" or "text". Level brushes are created on first use and cached in
 * static dictionaries, one set per skin style, and all instances share them. Missing input,
 * unknown parts and failures fall back to a plain default.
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
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.Convert
{
    public class NobelChatTopBackGround : IValueConverter
    {
        /// <summary>
        /// Six caches keyed by noble level, with light and dark sets for the Bd, chat and text
        /// parts. Convert chooses the set from the skin style at call time, so after a skin change
        /// it fills the other set instead of reusing brushes built for the old skin.
        /// </summary>
        private static Dictionary<int, SolidColorBrush> dictLightBgBd = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictLightBgChat = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictLightTextChat = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictDarkBgBd = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictDarkBgChat = new Dictionary<int, SolidColorBrush>();
        private static Dictionary<int, SolidColorBrush> dictDarkTextChat = new Dictionary<int, SolidColorBrush>();

        /// <summary>
        /// Fixed brushes for attribute type 66, created once when the class is first used. The
        /// light and dark Bd and text brushes hold the same colours; only the chat background
        /// differs between skins.
        /// </summary>
        private static SolidColorBrush godLightbgBdBrush = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));//红色
        private static SolidColorBrush godLightBgChatBrush = new SolidColorBrush(Color.FromArgb(255, 255, 252, 233));
        private static SolidColorBrush godLightTextChatBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));//蓝

        private static SolidColorBrush godDarkbgBdBrush = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));//红色
        private static SolidColorBrush godDarkBgChatBrush = new SolidColorBrush(Color.FromArgb(255, 59, 54, 29));
        private static SolidColorBrush godDarkTextChatBrush= new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));//蓝

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Without a value or a part name there is nothing to look up, so the default for
                // the current skin is returned: a new brush of ARGB 255,46,49,55 for HeiSe,
                // otherwise the Colors.White value.
                if (value == null || parameter == null)
                {
                    
                    if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                        return new SolidColorBrush(Color.FromArgb(255, 46, 49, 55));
                    else
                        return Colors.White;
                }
                // A null parse result means the value carries no usable noble info, and it gets
                // the same skin default as missing input.
                var message = NobleCommon.GenerateNobleLevelInfoByObject(value);
                if (message == null)
                {
                    if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                        return new SolidColorBrush(Color.FromArgb(255, 46, 49, 55));
                    else
                        return Colors.White;
                }
                // Attribute type 66 is checked before the level, so it takes this branch whatever
                // iNobleLevel holds.
                if (message.iAttrType == 66)
                {
                    if (parameter.ToString() == "chat")
                    {
                        if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                            return godDarkBgChatBrush;
                        else
                            return godLightBgChatBrush;
                    }
                    else if (parameter.ToString() == "Bd")
                    {
                        if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                            return godDarkbgBdBrush;
                        else
                            return godLightbgBdBrush;
                    }
                    else if (parameter.ToString() == "text")
                    {
                        if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                            return godDarkTextChatBrush;
                        else
                            return godLightTextChatBrush;
                    }
                    else
                    {
                        // A part name other than the three known ones gets the skin default rather
                        // than one of the type 66 brushes.
                        if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                            return new SolidColorBrush(Color.FromArgb(255, 46, 49, 55));
                        else
                            return Colors.White;
                    }
                }
                // From here only levels 4, 5 and 6 get a coloured brush; any other level,
                // including zero or negative, goes to the default branch of the switch.
                int level = message.iNobleLevel;

                Dictionary<int, SolidColorBrush> dictChat;
                Dictionary<int, SolidColorBrush> dictBd;
                Dictionary<int, SolidColorBrush> dictText;
                // Choosing the dictionaries by skin keeps a brush cached under HeiSe from being
                // returned under the other style, since both sets use the same level keys.
                if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                {
                    dictChat = dictDarkBgChat;
                    dictBd = dictDarkBgBd;
                    dictText = dictDarkTextChat;
                }
                else
                {
                    dictChat = dictLightBgChat;
                    dictBd = dictLightBgBd;
                    dictText = dictLightTextChat;
                }
                switch (level)
                {
                    case 4:
                        // Each level block follows one pattern: check the cache for this level,
                        // add a brush for the current skin if it is absent, then return the cached
                        // brush. For example, level 4 with part "chat" under HeiSe adds ARGB
                        // 71,36,41 to dictDarkBgChat on the first call and returns that same brush
                        // object afterwards.
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 36, 41)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 245, 247)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "Bd")
                        {
                            if (!dictBd.ContainsKey(level))
                            {
                                // The Bd brush for a level has one colour for both skins, but it
                                // is still stored separately in each skin's dictionary.
                                dictBd.Add(level, new SolidColorBrush(Color.FromArgb(255, 250, 210, 217)));
                            }
                            return dictBd[level];
                        }
                        else if (parameter.ToString() == "text")
                        {
                            if (!dictText.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                                    dictText.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 84, 149)));
                                else
                                    dictText.Add(level, new SolidColorBrush(Color.FromArgb(255, 238, 40, 115)));
                            }
                            return dictText[level];
                        }
                        // An unknown part name for levels 4 to 6 breaks out of the switch and ends
                        // at the final return of Colors.White, whatever the skin.
                        break;
                    case 5:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 66, 35, 64)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 243, 254)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "Bd")
                        {
                            if (!dictBd.ContainsKey(level))
                            {
                                dictBd.Add(level, new SolidColorBrush(Color.FromArgb(255, 243, 219, 255)));
                            }
                            return dictBd[level];
                        }
                        else if (parameter.ToString() == "text")
                        {
                            if (!dictText.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                                    dictText.Add(level, new SolidColorBrush(Color.FromArgb(255, 205, 101, 254)));
                                else
                                    dictText.Add(level, new SolidColorBrush(Color.FromArgb(255, 128, 0, 187)));
                            }
                            return dictText[level];
                        }
                        break;
                    case 6:
                        if (parameter.ToString() == "chat")
                        {
                            if (!dictChat.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 71, 42, 29)));
                                else
                                    dictChat.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 242, 233)));
                            }
                            return dictChat[level];
                        }
                        else if (parameter.ToString() == "Bd")
                        {
                            if (!dictBd.ContainsKey(level))
                            {
                                dictBd.Add(level, new SolidColorBrush(Color.FromArgb(255, 245, 217, 107)));
                            }
                            return dictBd[level];
                        }
                        else if (parameter.ToString() == "text")
                        {
                            if (!dictText.ContainsKey(level))
                            {
                                if (Zenterix.MsgBus.AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                                    dictText.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 155, 74)));
                                else
                                    dictText.Add(level, new SolidColorBrush(Color.FromArgb(255, 255, 114, 0)));
                            }
                            return dictText[level];
                        }
                        break;
                    default:
                        // Levels outside 4 to 6 return the skin default; in the non-HeiSe skin
                        // this branch returns Brushes.White.
                        if (AppSettingImpl.iSkinStyle == SkinStyle.HeiSe)
                            return new SolidColorBrush(Color.FromArgb(255, 46, 49, 55));
                        else
                            return Brushes.White;
                }
            }
            catch (Exception)
            {

            }
            // Reached after an exception is swallowed or after an unknown part name for levels 4
            // to 6.
            return Colors.White;
        }

        /// <summary>
        /// Conversion runs one way only; writing back from the view yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
