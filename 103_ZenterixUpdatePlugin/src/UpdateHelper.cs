/*
 * Helper operations for applying an update package, each reporting failure through a return value
 * rather than an exception. DownloadFile streams the package URL into a file, raising progress for
 * each chunk, then checks the file's MD5 against the expected one. IsNeedDownloadFile uses the
 * same hashing to skip the download when a cached file already matches. UncompressFile empties the
 * target folder and extracts with SevenZip, raising percent progress. The remaining methods stop
 * or start processes, copy folder trees and test whether a file is locked.
 */
using ZENTERIX;
using SevenZip;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Wup.Jce;

namespace Zenterix.UpdatePlugin
{
    public class UpdateHelper
	{
        public enum ErrorType
        {
            NO_ERROR,                   // 正常
            FAILED_DOWNLOAD_TBZERO,     // 下载失败 文件大小为0
            FAILED_DOWNLOAD_EXCEPTION,     // 下载失败
            FAILED_UC_EXCEPTION         // 解压失败
        }
        /// <summary>
        /// Both events are raised synchronously on whatever thread runs the download or the
        /// extraction.
        /// </summary>
        public event Action<long, long> DownloadProgressChangedEventHandler;
        public event Action<double> UncompressProgressChangedEventHandler;

        public UpdateHelper()
        {
        }

        /// <summary>
        /// Returns the text after the last '/', so "a/b/pkg.7z" gives "pkg.7z"; a query string
        /// stays attached, and a null url gives "".
        /// </summary>
        public string GetFileNameByUrl(string url)
        {
            try
            {
                return url.Split('/').Last();
            }catch(Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Decodes the base64 into Jce bytes and lets UpdateArgs read itself from them; invalid
        /// base64 or a parse error returns null, which callers must check.
        /// </summary>
        public static UpdateArgs ParseUpdateInfo(string base64Info)
        {
            try
            {
                UpdateArgs updateInfo = new UpdateArgs();
                Byte[] infoBytes = System.Convert.FromBase64String(base64Info);
                JceInputStream his = new JceInputStream(infoBytes);

                updateInfo.ReadFrom(his);

                return updateInfo;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string String2MD5(string content)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Encoding.Default decides which bytes are hashed, so non-ASCII text may hash
            // differently from the UTF-8 hashing used elsewhere; a null content throws.
            byte[] bytes = Encoding.Default.GetBytes(content);
            byte[] hashcode = md5.ComputeHash(bytes);
            string md5value = string.Empty;
            for (int i = 0; i < hashcode.Length; i++)
            {
                md5value += hashcode[i].ToString("x").PadLeft(2, '0');
            }
            return md5value;
        }

        public string File2MD5(string filePath)
        {
            FileStream fs = null;
            try
            {
                // FileMode.Open without an access argument asks for read-write access, so a
                // read-only or locked file ends in the catch and yields "".
                fs = new FileStream(filePath, FileMode.Open);
                string md5 = File2MD5(fs);
                fs.Close();
                return md5;
            }catch(Exception )
            {
                if (null != fs)
                    fs.Close();
            }
            return "";
        }

        /// <summary>
        /// Hashes from the stream's current position to its end, so callers must rewind first; the
        /// output is 32 lowercase hex chars, or "" on error.
        /// </summary>
        public string File2MD5(Stream fileStream)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] hashcode = md5.ComputeHash(fileStream);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashcode.Length; i++)
                    sb.Append(hashcode[i].ToString("x2"));

                return sb.ToString();
            }catch(Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// True means download: there is no expected hash, no cached file, or a mismatch. The
        /// comparison is case-sensitive, so md5 must be lowercase hex to ever match.
        /// </summary>
        public bool IsNeedDownloadFile(string cache_file,string md5)
        {
            if (String.IsNullOrEmpty(md5))
                return true;
            if (!File.Exists(cache_file))
                return true;

            if(File2MD5(cache_file) == md5)
                return false;

            return true;
        }

        public ErrorType DownloadFile(GetMobileUpdateInfoRsp infoRsp,string filePath)
        {
            ErrorType retErr = ErrorType.NO_ERROR;
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            Stream fs = null, receiveStream = null;
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(infoRsp.sAppUrl);
                // This limit covers getting the response; reads from the body get their own limit
                // below.
                httpWebRequest.Timeout = 6000;
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                long tb = httpWebResponse.ContentLength;
                // ContentLength is -1 when the server sends no length, so such responses are
                // rejected here as well; the finally block still closes the response.
                if (tb <= 0)
                {
                    return ErrorType.FAILED_DOWNLOAD_TBZERO;
                }
                OnDownloadProgressChangedEventHandler(0, tb);
                receiveStream = httpWebResponse.GetResponseStream();
                if (receiveStream != null)
                {
                    if (receiveStream.CanTimeout)
                    {
                        receiveStream.ReadTimeout = 6000;
                    }
                    fs = new FileStream(filePath, FileMode.Create);
                    long totalDownloadedByte = 0;
                    // Reads 1 KB at a time, with a progress event after each read; a 5 MB package
                    // gives at least 5120 events.
                    byte[] buffer = new byte[1024];
                    int currentDownloadSize = receiveStream.Read(buffer, 0, buffer.Length);
                    while (currentDownloadSize > 0)
                    {
                        fs.Write(buffer, 0, currentDownloadSize);

                        totalDownloadedByte += currentDownloadSize;

                        OnDownloadProgressChangedEventHandler(totalDownloadedByte, tb);
                        currentDownloadSize = receiveStream.Read(buffer, 0, buffer.Length);

                    }
                    // The stream was opened with FileMode.Create, which allows reading, so it is
                    // rewound and hashed without reopening; a mismatch keeps the written file but
                    // reports failure.
                    fs.Position = 0;
                    if(File2MD5(fs) != infoRsp.sFileMd5)
                    {
                        retErr = ErrorType.FAILED_DOWNLOAD_EXCEPTION;
                    }
                }
            }
            catch (Exception )
            {
                retErr = ErrorType.FAILED_DOWNLOAD_EXCEPTION;
            }
            finally
            {
                if (null != fs) fs.Close();
                if (null != receiveStream) receiveStream.Close();
                if (null != httpWebResponse) httpWebResponse.Close();
                if (null != httpWebRequest) httpWebRequest.Abort();
            }
            return retErr;
        }

        protected virtual void OnDownloadProgressChangedEventHandler(long cur,long max)
        {
            DownloadProgressChangedEventHandler?.Invoke(cur, max);
        }

        /// <summary>
        /// Deletes save_path recursively first so that no files from an earlier extraction remain;
        /// a failure in deleting, opening or extracting returns FAILED_UC_EXCEPTION.
        /// </summary>
        public ErrorType UncompressFile(string file_path,string save_path)
        {
            try
            {
                if (Directory.Exists(save_path))
                    Directory.Delete(save_path, true);

                SevenZipExtractor extractor = new SevenZipExtractor(file_path);

                extractor.Extracting += (done, delta) =>
                {
                    OnUncompressProgressChangedEventHandler(delta.PercentDone);
                };
                extractor.ExtractArchive(save_path);
                extractor.Dispose();
            }
            catch (Exception)
            {
                return ErrorType.FAILED_UC_EXCEPTION;
            }
            return ErrorType.NO_ERROR;
        }

        protected virtual void OnUncompressProgressChangedEventHandler(double percent_done)
        {
            UncompressProgressChangedEventHandler?.Invoke(percent_done);
        }

        public void KillRunningProcess(string exeName)
        {
            try
            {
                // GetProcessesByName expects the name without ".exe"; each process gets up to 1 s
                // to exit, and an exception on one process skips the rest.
                Process[] pArr = Process.GetProcessesByName(exeName);
                foreach (Process p in pArr)
                {
                    p.Kill();
                    p.WaitForExit(1000);
                }
            }catch(Exception )
            {
            }
        }

        public void StartDaldeVio(string exePath)
        {
            try
            {
                // With UseShellExecute true, WorkingDirectory is where the relative file name is
                // looked up, so exePath must be the folder that holds it; failures are only
                // written to the console.
                Process.Start(new ProcessStartInfo()
                {
                    WorkingDirectory = exePath,
                    FileName = "DaldeVio.exe",
                    UseShellExecute = true,
                    CreateNoWindow = false,
                });

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        //复制整个文件夹的内容
        public bool CopyDirectory(string src_path, string target_path)
        {
            // Recursive: copies this level's files, then each subfolder. A failed file or
            // subfolder sets the result to false but copying continues, while an error listing a
            // folder ends that level.
            bool result = true;
            try
            {
                //判断目录是否存在如果不存在则新建
                if (!Directory.Exists(src_path))
                    Directory.CreateDirectory(src_path);
                if (!Directory.Exists(target_path))
                    Directory.CreateDirectory(target_path);

                result = _copyFiles(src_path, target_path);

                foreach (string src_dir in Directory.GetDirectories(src_path))
                {
                    // Builds the relative name by cutting off src_path plus one separator, so
                    // "C:\a\b" under "C:\a" maps to target_path + "\b"; src_path must not end with
                    // a separator.
                    string target_dir = target_path + "\\" + src_dir.Substring(src_path.Length + 1);
                    if (!CopyDirectory(src_dir, target_dir))
                        result = false;
                }
            }
            catch(Exception )
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Overwrites existing files; a GetFiles error is not caught here and reaches
        /// CopyDirectory's catch.
        /// </summary>
        private bool _copyFiles(string src_dir,string target_dir)
        {
            bool result = true;
            string[] src_files = Directory.GetFiles(src_dir);
            foreach (string src_file in src_files)
            {
                string target_file = target_dir + "\\" + src_file.Substring(src_dir.Length + 1);
                try
                {
                    File.Copy(src_file, target_file, true);
                }catch(Exception )
                {
                    result = false;
                }
            }
            return result;
        }

		/// <summary>
		/// 检测文件是否在被使用
		/// </summary>
		/// <param name="filePath">文件路径</param>
		/// <returns>true：在被使用   false:未被使用</returns>
		public bool FileInUsed(string filePath)
		{
            bool bInUsed = false;
            if (!File.Exists(filePath))
            {
                bInUsed = false;
            }
            else
            {
                FileStream fs = null;
                try
                {
                    // An exclusive read-write open succeeds only when no other handle is open. Any
                    // failure, including access denied on a read-only file, counts as in use,
                    // while a missing file counts as free.
                    fs = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    bInUsed = false;
                }
                catch (IOException)
                {
                    bInUsed = true;
                }
                catch (Exception)
                {
                    bInUsed = true;
                }
                finally
                {
                    if (null != fs)
                        fs.Close();
                }
            }
            return bInUsed;
		}

    }
}
