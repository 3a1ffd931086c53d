/*
 * Computes an MD5 digest of a file's bytes and returns it as lowercase hexadecimal text. Any
 * exception is posted as a log message to the message bus, and an empty string is returned instead
 * of a digest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.AnchorFrame.Func
{
    public class PublicFunc
    {
        /// <summary>
        /// 调用MD5计算文件哈希值
        /// </summary>
        public static String GetMD5HashFromFile(String fileName)
        {
            FileStream file = null;
            try
            {
                file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                MD5CryptoServiceProvider oMd5 = new MD5CryptoServiceProvider();
                byte[] retVal = oMd5.ComputeHash(file);
                if (retVal == null)
                {
                    return "";
                }
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; ++i)
                {
                    // Each byte becomes two lowercase hex digits, so the 16-byte MD5 digest yields
                    // 32 characters; for example, byte 0x0A appends "0a".
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                TafLog oLog = new TafLog(ex.Message, true);
                Impl.PostMessage(oLog);
            }
            finally
            {
                // The finally block closes the stream on both the success and the exception path,
                // so the file handle is released before either return.
                if (file != null)
                {
                    file.Close();
                }
            }
            // Reached only after a caught and logged exception, such as a missing file, so an
            // empty result means the hash could not be computed.
            return "";
        }
    }
}
