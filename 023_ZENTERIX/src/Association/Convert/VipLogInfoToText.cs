/*
 * Builds a log line for a change in VIP level from five bound values: the old level, the new
 * level, a ZENTERIX.GuildVipCfg, the operator's uid and the current uid. A level that stayed the
 * same or rose reads as being granted, naming the new level. A drop names the old level. It reads
 * as resigning when the two uids match and as being revoked when they differ. Level names come
 * from cfg.mVip2Cfgs. The generic 贵宾 is used when the config, its map or the level entry is
 * missing. A short array or any null slot gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class VipLogInfoToText : IMultiValueConverter
    {
        public static VipLogInfoToText Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<VipLogInfoToText> Lazy =
        new Lazy<VipLogInfoToText>(() => new VipLogInfoToText());

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length < 5 || values[0] == null ||
                    values[1] == null || values[2] == null || values[3] == null || values[4] == null)
                {
                    return "";
                }
                int oldVip, newVip;
                // TryParse leaves a level at 0 when its text is not a whole number, so a bad value
                // still produces a line rather than an empty string.
                int.TryParse(values[0].ToString(), out oldVip);
                int.TryParse(values[1].ToString(), out newVip);
                // The as cast gives null for any other type, which selects the generic 贵宾 name
                // instead of failing.
                ZENTERIX.GuildVipCfg cfg = values[2] as ZENTERIX.GuildVipCfg;
                long operUid, curUid;
                long.TryParse(values[3].ToString(), out operUid);
                long.TryParse(values[4].ToString(), out curUid);
                // Equal levels count as a grant; e.g. old 2 and new 2 give 被授予 with the name
                // stored for level 2.
                if (newVip >= oldVip)
                {
                    if (cfg == null || cfg.mVip2Cfgs == null)
                    {
                        return "被授予【贵宾】身份";
                    }
                    else
                    {
                        if (cfg.mVip2Cfgs.ContainsKey(newVip))
                        {
                            return string.Format("被授予【{0}】身份", cfg.mVip2Cfgs[newVip].sName);
                        }
                        else
                        {
                            return "被授予【贵宾】身份";
                        }
                    }
                }
                else
                {
                    // e.g. old 3, new 0 and both uids 500 give 辞去 with the name of level 3; uids
                    // that both fail to parse become 0 and also count as matching.
                    string ext = operUid == curUid ? "辞去" : "被撤销";
                    if (cfg == null || cfg.mVip2Cfgs == null)
                    {
                        return string.Format("{0}【贵宾】身份", ext);
                    }
                    else
                    {
                        // A drop names the level that was lost, so the lookup uses oldVip, not
                        // newVip.
                        if (cfg.mVip2Cfgs.ContainsKey(oldVip))
                        {
                            return string.Format("{0}【{1}】身份", ext, cfg.mVip2Cfgs[oldVip].sName);
                        }
                        else
                        {
                            return string.Format("{0}【贵宾】身份", ext);
                        }
                    }
                }
            }
            catch { }
            return "";
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
