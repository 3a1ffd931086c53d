using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace BelvaTra.Tools
{
    public static class StringTools
    {
        /// <summary>
        /// Lowercase hex MD5 of the UTF-8 text; "" for empty input, the input itself when hashing
        /// fails (so null gives null).
        /// </summary>
        public static string GetStringMD5(ref string OriString)
        {
            try
            {
                if (OriString.Length == 0)
                {
                    return "";
                }
                return GetBytesMD5(Encoding.UTF8.GetBytes(OriString));
            }
            catch
            {
            }
            return OriString;
        }

        /// <summary>Lowercase hex MD5 of the UTF-8 text; "" for null or empty input.</summary>
        public static string NewGetStringMD5(this string OriString)
        {
            if (string.IsNullOrEmpty(OriString))
            {
                return "";
            }
            return GetBytesMD5(Encoding.UTF8.GetBytes(OriString));
        }

        /// <summary>Lowercase hex MD5; "" when hashing fails, for example for null bytes.</summary>
        public static string GetBytesMD5(byte[] bytes)
        {
            try
            {
                byte[] result = MD5.HashData(bytes);
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < result.Length; i++)
                {
                    builder.Append(result[i].ToString("x2"));
                }
                return builder.ToString();
            }
            catch
            {
            }
            return "";
        }

        /// <summary>Each UTF-8 byte as "%" and its hex digits, e.g. for paths handed to the updater.</summary>
        public static string Convert2Hex(string s)
        {
            if (s == null)
            {
                return null;
            }
            StringBuilder ss = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                ss.Append('%').Append(Convert.ToString(b, 16));
            }
            return ss.ToString();
        }

        /// <summary>
        /// "a=1&amp;b=x" as the JSON object {"a":"1","b":"x"}; values are URL-decoded, a later key
        /// replaces an earlier one.
        /// </summary>
        public static string HttpParam2JsonString(string param)
        {
            var map = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(param))
            {
                foreach (string pair in param.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int index = pair.IndexOf('=');
                    string key = index < 0 ? pair : pair.Substring(0, index);
                    string value = index < 0 ? "" : pair.Substring(index + 1);
                    map[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value);
                }
            }
            return JsonConvert.SerializeObject(map);
        }
    }
}
