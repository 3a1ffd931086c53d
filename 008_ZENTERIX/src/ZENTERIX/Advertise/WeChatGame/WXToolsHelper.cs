/*
 * Reads the wxType entry from a JSON object string and returns its text, or an empty string when
 * the entry is missing or parsing fails.
 */
using System.Text.Json;
using System.Collections.Generic;
using Zenterix.Advertise.WeChatGame.Model;

namespace Zenterix.Advertise.WeChatGame
{
    class WXToolsHelper
    {
        public static string GetWxType(string sExtraInfo)
        {
            try
            {
                var extraInfo = JsonSerializer.Deserialize<Dictionary<string, object>>(sExtraInfo);
                // The values are JsonElement, so a string value yields its plain text.
                if (extraInfo.ContainsKey("wxType"))
                    return extraInfo["wxType"].ToString();
            }
            catch (System.Exception ex)
            {
                WXAppletLog.LogError("[WXToolsHelper] GetWxType error:" + ex.Message);
            }
            return "";
        }
    }
}
