/*
 * Produces a lowercase hex MD5 digest of a string, truncated to a maximum length when that length
 * is shorter than the digest.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class Md5String
    {
        HashAlgorithm md5 = MD5.Create();

        public string GetMd5String(string dataRaw, int nMaxLen)
        {
            // Encoding.Default depends on the runtime and the system settings, so non-ASCII input
            // can hash differently on different machines.
            string sMd5   = ByteArrayToHexString(md5.ComputeHash(Encoding.Default.GetBytes(dataRaw)));

            // The digest is 32 hex characters. An nMaxLen of 16 keeps the first 16, any value of
            // 32 or more returns the whole digest, and a negative nMaxLen makes Substring throw.
            if(sMd5.Length <= nMaxLen)
            {
                return sMd5;
            }
            else
            {
                return sMd5.Substring(0, nMaxLen);
            }
        }

        static private string ByteArrayToHexString(byte[] data)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                foreach (byte t in data)
                {
                    // Writes two lowercase hex digits per byte, with a leading zero where needed.
                    sb.Append(t.ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception)
            {
            }

            return "";
        }
    }
}
