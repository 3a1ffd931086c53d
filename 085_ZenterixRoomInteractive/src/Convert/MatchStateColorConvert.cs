/*
 * Maps a match-state name to a brush, with the converter parameter naming a visual role: "normal",
 * "hover", "push" or "foreground". The static constructor builds one state-to-brush table per role
 * and registers each in dictBgsForType under its role name. Convert looks up the role first, then
 * the state within that role's table. A null input, an unknown role or state, or an exception all
 * return Colors.White.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Convert
{
    class MatchStateColorConvert : IValueConverter
    {
        static Dictionary<string, SolidColorBrush> dictBgNormal = new Dictionary<string, SolidColorBrush>();
        static Dictionary<string, SolidColorBrush> dictBgHover = new Dictionary<string, SolidColorBrush>();
        static Dictionary<string, SolidColorBrush> dictBgPush = new Dictionary<string, SolidColorBrush>();
        static Dictionary<string, SolidColorBrush> dictTextForeground = new Dictionary<string, SolidColorBrush>();
        /// <summary>
        /// The outer table is keyed by role name. Each inner table is keyed by the same five state
        /// names: kEnd, kReplay, kInGame, kCanSubscribe and kHasSubscribed.
        /// </summary>
        static Dictionary<string, Dictionary<string, SolidColorBrush>> dictBgsForType = new Dictionary<string, Dictionary<string, SolidColorBrush>>();
        static MatchStateColorConvert()
        {
            try
            {
                // A static constructor runs once per type, so these count checks find the tables
                // empty. If an exception stops the build partway, the catch leaves the later roles
                // unregistered. Convert then returns White for those roles.
                if (dictBgsForType.Count <= 0)
                {
                    if (dictBgNormal.Count <= 0)
                    {
                        // Across the normal, hover and push tables, kEnd, kInGame and
                        // kHasSubscribed keep the same colour. Only kReplay and kCanSubscribe
                        // change with pointer state. For kCanSubscribe, normal is (117,168,255),
                        // hover (136,180,255) and push (104,155,242).
                        dictBgNormal.Add("kEnd", new SolidColorBrush(Color.FromRgb(240, 242, 245)));
                        dictBgNormal.Add("kReplay", new SolidColorBrush(Color.FromRgb(255, 87, 126)));
                        dictBgNormal.Add("kInGame", new SolidColorBrush(Color.FromRgb(255, 150, 0)));
                        dictBgNormal.Add("kCanSubscribe", new SolidColorBrush(Color.FromRgb(117, 168, 255)));
                        dictBgNormal.Add("kHasSubscribed", new SolidColorBrush(Color.FromRgb(117, 168, 255)));
                        dictBgsForType.Add("normal", dictBgNormal);
                    }
                    if (dictBgHover.Count <= 0)
                    {
                        dictBgHover.Add("kEnd", new SolidColorBrush(Color.FromRgb(240, 242, 245)));
                        dictBgHover.Add("kReplay", new SolidColorBrush(Color.FromRgb(255, 102, 138)));
                        dictBgHover.Add("kInGame", new SolidColorBrush(Color.FromRgb(255, 150, 0)));
                        dictBgHover.Add("kCanSubscribe", new SolidColorBrush(Color.FromRgb(136, 180, 255)));
                        dictBgHover.Add("kHasSubscribed", new SolidColorBrush(Color.FromRgb(117, 168, 255)));
                        dictBgsForType.Add("hover", dictBgHover);
                    }
                    if (dictBgPush.Count <= 0)
                    {
                        dictBgPush.Add("kEnd", new SolidColorBrush(Color.FromRgb(240, 242, 245)));
                        dictBgPush.Add("kReplay", new SolidColorBrush(Color.FromRgb(242, 83, 120)));
                        dictBgPush.Add("kInGame", new SolidColorBrush(Color.FromRgb(255, 150, 0)));
                        dictBgPush.Add("kCanSubscribe", new SolidColorBrush(Color.FromRgb(104, 155, 242)));
                        dictBgPush.Add("kHasSubscribed", new SolidColorBrush(Color.FromRgb(117, 168, 255)));
                        dictBgsForType.Add("push", dictBgPush);
                    }
                    if (dictTextForeground.Count <= 0)
                    {
                        // kEnd text is gray (153,153,153) on its light gray background. Every
                        // other state uses white text.
                        dictTextForeground.Add("kEnd", new SolidColorBrush(Color.FromRgb(153, 153, 153)));
                        dictTextForeground.Add("kReplay", new SolidColorBrush(Color.FromRgb(255, 255, 255)));
                        dictTextForeground.Add("kInGame", new SolidColorBrush(Color.FromRgb(255, 255, 255)));
                        dictTextForeground.Add("kCanSubscribe", new SolidColorBrush(Color.FromRgb(255, 255, 255)));
                        dictTextForeground.Add("kHasSubscribed", new SolidColorBrush(Color.FromRgb(255, 255, 255)));
                        dictBgsForType.Add("foreground", dictTextForeground);
                    }
                }
            }
            catch { }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (null == value || null == parameter)
                {
                    // The fallback is the Color value White itself, not a SolidColorBrush like the
                    // values found in the tables.
                    return Colors.White;
                }
                string strStateName = value.ToString();
                string strType = parameter.ToString();
                // Keys are matched case-sensitively. For example, value "kReplay" with parameter
                // "hover" returns the (255,102,138) brush, while parameter "Hover" matches no role
                // and gives White.
                if (dictBgsForType.ContainsKey(strType))
                {
                    Dictionary<string, SolidColorBrush> temp = dictBgsForType[strType];
                    if (temp.ContainsKey(strStateName))
                    {
                        return temp[strStateName];
                    }
                }
            }
            catch { }
            return Colors.White;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
