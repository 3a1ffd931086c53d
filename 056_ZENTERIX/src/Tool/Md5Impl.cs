using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zenterix.Tool
{
    /// <summary>
    /// The MD5 of a file as 32 lower-case hex digits (the image uploader keys its files by the right 16).
    /// </summary>
    public static class Md5Impl
    {
        public static string GetMD5HashFromFile(string fileName)
        {
            using (var file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(file))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
