/*
 * Turns text or bytes into a lowercase hex MD5 digest, and percent-encodes a string's UTF-8 bytes
 * and decodes that form back. The two encoding methods work as a pair. Convert2Hex writes each
 * byte as '%' followed by its hex value with no padding. HexString2String splits on '%' and parses
 * each piece as one byte before decoding the result as UTF-8.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
 

namespace ZENROLIX.Tools
{
    public class StringTools
    {

        // 计算字符串的MD5值
        public static string GetStringMD5(ref string OriString)
        {
            // Any exception, including the one a null input raises at Length, skips to the final
            // return, which gives back OriString itself (null for null).
            try
            {
                // Empty input returns an empty string rather than the digest of zero bytes.
                if (OriString.Length == 0)
                {
                    return "";
                }
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(OriString));
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < result.Length; i++)
                {
                    // The "x2" format pads each byte to two lowercase hex digits, so the 16-byte
                    // digest becomes 32 characters.
                    builder.Append(result[i].ToString("x2"));
                }
                return builder.ToString();
            }
            catch
            {}
            return OriString;
        }

        // 计算bytes的MD5值
        public static string GetBytesMD5(byte[] bytes)
        {
            // Unlike GetStringMD5, an empty array is hashed here, and any exception, such as the
            // one a null array raises, returns an empty string.
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] result = md5.ComputeHash(bytes);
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

        public static string Convert2Hex(string s)
        {
            if (s == null)
            {
                return null;
            }
            if (s.Length == 0)
            {
                return "";
            }
            Byte[] bytes = Encoding.UTF8.GetBytes(s);

            string ss = string.Empty;

            for (int i = 0; i < bytes.Length; i++)
            {
                // Convert.ToString(byte, 16) drops leading zeros: "A" (0x41) gives "%41", but a
                // newline (0x0A) gives "%a". The '%' separators keep such one-digit values
                // decodable.
                ss += "%" + (System.Convert.ToString(bytes[i], 16));
            }

            return ss;
        }

        public static string HexString2String(string hs)
        {
            if (hs == null)
            {
                return "";
            }
            // Text without any '%' is returned unchanged. Null becomes "" here, while Convert2Hex
            // keeps null as null.
            if (!hs.Contains('%'))
            {
                return hs;
            }
            // RemoveEmptyEntries drops the empty piece before the leading '%', so "%41%a" yields
            // "41" and "a", that is bytes 0x41 and 0x0A.
            string[] s = hs.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);

            byte[] bytes = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                // Each piece must be a valid hex byte; anything else makes Convert.ToByte throw,
                // and nothing in this method catches it.
                bytes[i] = System.Convert.ToByte((s[i]), 16);
            }

            // Decoded as UTF-8, matching Convert2Hex.
            string ret = Encoding.UTF8.GetString(bytes);
            return ret;
        }
    }
}
