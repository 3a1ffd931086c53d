/*
 * Base uploader that holds a log path and a feedback id and sends a single file to the log upload
 * endpoint. Callers run Prepare, then set the feedback id and call Upload, then Cleanup. This base
 * Prepare reports false and Cleanup does nothing, leaving both to subclasses.
 */
using System;
using System.Diagnostics;
using System.IO;
using BelvaTra.Logging.Utils;
using System.Security.Cryptography;
using System.Text;

namespace BelvaTra.Logging.Upload
{
    class LogHttpUploader : ILogUploader
    {
        public string LogPath { get; set; }
        public string FeedbackId { get; set; }

        public void SetLogPath(string logPath)
        {
            LogPath = logPath;
        }

        public void SetFeedbackId(string feedbackId)
        {
            FeedbackId = feedbackId;
        }

        public virtual bool Prepare()
        {
            return false;
        }

        public virtual bool Upload()
        {
            // feedbackId不合法则不继续上传
            return string.IsNullOrEmpty(FeedbackId) ? false : UploadFile(LogPath, FeedbackId);
        }

        public virtual void Cleanup()
        {
        }

        /// <summary>
        /// Returns false for a missing or empty file before anything is sent.
        /// </summary>
        public static bool UploadFile(string filePath, string feedbackId)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    Debugger.Log(3, null, "[[ZenterixLog] uploadFile cannot find " + filePath + "]");
                    return false;
                }

                var fileInfo = new FileInfo(filePath);
                long fileSize = fileInfo.Length;
                if (fileSize == 0)
                {
                    Debugger.Log(3, null, "[[ZenterixLog] uploadFile fileSize=0 ," + filePath + "]");
                    return false;
                }

                var fileName = fileInfo.Name;

                //提取文件MD5值
                var fileStream = new FileStream(filePath, FileMode.Open);
                var md5 = new MD5CryptoServiceProvider();
                // The hex MD5 of the whole file, two lowercase digits per byte, is sent in the
                // query together with the size and name.
                var retVal = md5.ComputeHash(fileStream);
                fileStream.Close();
                var sb = new StringBuilder();
                foreach (var t in retVal)
                {
                    sb.Append(t.ToString("x2"));
                }
                var md5Str = sb.ToString();

                //启动文件上传
                var url = "http://logupload.example/uploadLog?" +
                         $"fbId={feedbackId}&beginPos=0&fileSize={fileSize}&isReload=1&md5={md5Str}&fileName={fileName}";
                // The query carries the feedback id, a start position of 0, the file size, the MD5
                // and the file name.
                var result = HttpClientManager.UploadFile(url, filePath, fileName);

                //检查文件上传返回结果
                const string resultCheck = "result";
                var ret = LogUploadUtil.GetAttribute(result, resultCheck);
                // Success means the reply's result value contains 1; for example a reply
                // {"result":1,...} yields 1 and true, while a failed request returns an empty
                // string, GetAttribute returns empty, and the upload counts as failed.
                return ret.Contains("1");
            }
            catch (Exception e)
            {
                Debugger.Log(3, null, $"[[ZenterixLog] uploadFile error:{e.Message}]");
            }
            return false;
        }

    }
}
