/*
 * Offers a static MD5 helper and an asynchronous zip extractor that uses the same
 * thread-plus-events pattern as DownLoadImpl. GetFileMd5 returns the lowercase hex digest of a
 * file, or an empty string when the file is missing or reading fails. UnCompress starts a new
 * thread that replaces the target directory with the archive's contents. It then raises
 * EventSucceed or EventFailure on that worker thread, so handlers must marshal to the UI
 * themselves.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Tool
{
    public class UnCompressImpl
    {
        //用来求一个文件的MD5值
        public static string GetFileMd5(string FilePath)
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    return "";
                }
                var file = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                var retVal = md5.ComputeHash(file);
                file.Close();

                if (retVal == null) return "";
                // Each hash byte becomes two lowercase hex digits, so the 16-byte MD5 gives a
                // 32-character string; byte 0x0A becomes "0a".
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch
            {
            }

            return "";
        }

        public event EventHandler EventSucceed;
        public event EventHandler EventFailure;
        public void UnCompress(string zipFile, string SavePath)
        {
            try
            {
                // Like DownLoadImpl, every call gets its own thread, and the outcome arrives only
                // through the two events.
                var theThread = new Thread(() =>
                {
                    try
                    {
                        var result = UnCompress7zFile(zipFile, SavePath);

                        if (result)
                        {
                            EventSucceed?.Invoke(this, null);
                        }
                        else
                        {
                            EventFailure?.Invoke(this, null);
                        }
                    }
                    catch (Exception)
                    {
                        EventFailure?.Invoke(this, null);
                    }
                });
                theThread.Start();
            }
            catch (Exception)
            {
            }
        }

        private bool UnCompress7zFile(string zipFile, string SavePath)
        {
            try
            {
                if (!File.Exists(zipFile))
                {
                    return false;
                }

                // ExtractToDirectory throws if a file it would write already exists, so any
                // previous content under SavePath is deleted recursively first.
                if (Directory.Exists(SavePath))
                {
                    Directory.Delete(SavePath, true);
                }
                // ZipFile reads zip archives. An archive it cannot read throws, which ends in
                // false.
                ZipFile.ExtractToDirectory(zipFile, SavePath);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
