/*
 * Turns a string, taken as UTF-8 bytes, or a file's contents into a 32-character lowercase hex MD5
 * digest. The string form is what names the per-URL record files.
 */
using System.Security.Cryptography;
using System.Text;

namespace SuperDownload.Helpers;

class Md5Helper
{
    public static string GetStringMd5(string str)
    {
        using(MD5 md5 = MD5.Create())
        {
            var data = md5.ComputeHash(Encoding.UTF8.GetBytes(str));

            StringBuilder builder = new StringBuilder();
            for(int i = 0; i<data.Length; ++i)
            {
                // "x2" writes each byte as two lowercase hex digits with a leading zero, e.g. 0x0A
                // becomes "0a", so 16 bytes give 32 characters.
                builder.Append(data[i].ToString("x2"));
            }
            return builder.ToString();
        }
    }

    public static string GetFileMd5(string filePath)
    {
        using(MD5 md5 = MD5.Create())
        { 
            // Hashes from the open stream instead of loading the whole file first. A missing file
            // throws to the caller.
            using(var fileStream = File.OpenRead(filePath))
            {
                var data = md5.ComputeHash(fileStream);

                StringBuilder builder = new StringBuilder();
                for(int i = 0; i<data.Length; ++i)
                {
                    builder.Append(data[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
