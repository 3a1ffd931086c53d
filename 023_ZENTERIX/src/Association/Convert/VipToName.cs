/*
 * Looks up the display name for a VIP level. values[0] is the level, and values[1] is a
 * ZENTERIX.GuildVipCfg whose mVip2Cfgs maps levels to entries that carry an sName. A missing
 * config or map, an unknown level, or an exception gives the generic 贵宾. A short array or a null
 * in either slot gives an empty string instead.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class VipToName : IMultiValueConverter
    {
        public static VipToName Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<VipToName> Lazy =
        new Lazy<VipToName>(() => new VipToName());

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length < 2)
                {
                    return "";
                }
                if (values[0] == null)
                {
                    return "";
                }
                if (values[1] == null)
                {
                    return "";
                }
                int vip = 0;
                // Text that is not a whole number leaves vip at 0, so it is looked up as level 0.
                int.TryParse(values[0].ToString(), out vip);
                ZENTERIX.GuildVipCfg cfg = values[1] as ZENTERIX.GuildVipCfg;
                if (cfg == null || cfg.mVip2Cfgs == null)
                {
                    return "贵宾";
                }
                // The ContainsKey check comes before the indexer, so an unknown level falls
                // through to 贵宾 rather than throwing.
                if (cfg.mVip2Cfgs.ContainsKey(vip))
                {
                    return cfg.mVip2Cfgs[vip].sName;
                }
            }
            catch (Exception)
            {

            }
            return "贵宾";
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
