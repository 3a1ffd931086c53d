/*
 * Extracts a zip archive into a folder on a worker thread and reports the outcome through two
 * events, and separately computes a file's MD5 as hex. UnCompress starts the thread, which calls
 * UnCompress7zFile and raises EventSucceed or EventFailure from that thread, so handlers that
 * touch UI must marshal back themselves.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Security.Cryptography;

using System.IO;
using System.IO.Compression;


namespace Zenterix.RoomExtra.DIYActivity.Tool
{
    public class UnCompressImpl
    {

        /// <summary>
        /// Returns the 32-character lowercase hex MD5 of the file's bytes, or an empty string when
        /// the file is missing or reading fails.
        /// </summary>
        public static string GetFileMd5(string FilePath)
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    return "";
                }
                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                MD5CryptoServiceProvider pro = new MD5CryptoServiceProvider();
                byte[] Bytes = pro.ComputeHash(fs);
                fs.Close();
                if (Bytes == null)
                {
                    return "";
                }
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < Bytes.Length; i++)
                {
                    sBuilder.Append(Bytes[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Both events are raised with null EventArgs.
        /// </summary>
        public event EventHandler EventSucceed;
        public event EventHandler EventFailure;
        public void UnCompress(string zipFile, string SavePath)
        {
            try
            {
                // The method returns as soon as the thread starts; an exception from the
                // extraction or from an EventSucceed handler leads to EventFailure.
                Thread m_thread = new Thread(delegate ()
                {
                    try
                    {
                        if (UnCompress7zFile(zipFile, SavePath))
                        {
                            EventSucceed?.Invoke(this, null);
                        }
                        else
                        {
                            EventFailure?.Invoke(this, null);
                        }
                    }
                    catch (Exception e)
                    {
                        EventFailure?.Invoke(this, null);
                    }
                });
                m_thread.Start();
            }
            catch (Exception e)
            {
            }
        }

        bool UnCompress7zFile(string zipFile, string SavePath)
        {
            try
            {
                if (!File.Exists(zipFile))
                {
                    return false;
                }
                string Drive = "d:/";
                if (Drive.Length == 0)
                {
                    return false;
                }
                else
                {
                    // An existing target folder is deleted with all its contents first, because
                    // ExtractToDirectory throws when a file it would write already exists.
                    if (Directory.Exists(SavePath))
                    {
                        Directory.Delete(SavePath, true);
                    }

                    System.IO.Compression.ZipFile.ExtractToDirectory(zipFile, SavePath);
                    return true;
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
    }
}
