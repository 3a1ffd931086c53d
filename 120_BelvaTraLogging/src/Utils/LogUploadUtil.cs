/*
 * Pulls one value out of a JSON-like string by plain text search rather than a parser.
 */
using System;

namespace BelvaTra.Logging.Utils
{
    class LogUploadUtil
    {
        // 从Json字符串中获取相应的值
        public static string GetAttribute(string json, string key)
        {
            try
            {
                key = "\"" + key + "\":";
                var pos = json.IndexOf(key, StringComparison.Ordinal);
                if (pos < 0)
                    return "";

                // 跳转到key值
                json = json.Substring(pos + key.Length);

                // 跳过引号
                json = json.Replace("\"", "");
                pos = json.IndexOf(",", StringComparison.Ordinal);
                if (pos < 0)
                {
                    pos = json.IndexOf("}", StringComparison.Ordinal);
                }

                if (pos < 0)
                    return "";

                // Example: for {"result":"1","msg":"ok"} and key result, the text after "result":
                // becomes 1,msg:ok} once quotes are removed, and the part before the first comma,
                // 1, is returned; a value containing a comma is cut at that comma.
                return json.Substring(0, pos);
            }
            catch
            {
                return "";
            }
        }
    }
}
