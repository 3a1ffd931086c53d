#nullable enable
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BelvaTra.ComResource;
using BelvaTra.Log;
using Wup;
using ZENTERIX;

namespace BelvaTra.NobleAgent
{
    public partial class BagdeIcon
    {
        /// <summary>
        /// Adds the custom badges that came with the uniform resources (fans badge business) to
        /// those the start-up request loaded; a badge id already known keeps its icon.
        /// </summary>
        public void InsertCustomBadgeBaseInfo()
        {
            try
            {
                var items = ComResourceHelper.Instance.GetAllResource((int)ComResourceHelper.EUniformResourceBiz.TypeFansBadge);
                if (items is null)
                {
                    return;
                }

                var map = mapCustomBadge is null ? new Dictionary<long, string>() : new Dictionary<long, string>(mapCustomBadge);
                foreach (ResourceItem item in items.Values)
                {
                    if (item?.vData is null)
                    {
                        continue;
                    }

                    CustomBadgeIconBase badge = WupHelper.ByteToResp<CustomBadgeIconBase>(item.vData.ToArray());
                    if (badge?.vBadgeId is null)
                    {
                        continue;
                    }

                    string strIconUrl = Regex.Replace(badge.sIcon, ".webp", ".png", RegexOptions.IgnoreCase);
                    foreach (long key in badge.vBadgeId)
                    {
                        if (!map.ContainsKey(key))
                        {
                            map.Add(key, strIconUrl);
                        }
                    }
                }
                mapCustomBadge = map;
            }
            catch (Exception ex)
            {
                LogUtils.Error("BadgeIcon", "InsertCustomBadgeBaseInfo Exception: " + ex.Message);
            }
        }
    }
}
