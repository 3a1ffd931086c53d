/*
 * Entry point for uploading a day's logs, either today's for a feedback id or a day chosen by a
 * JSON command. Both paths run synchronously on the caller's thread through OnHandleUploadLogTask
 * and end in UploadLogFileOf. There UploaderMaker finds and prepares the day's log, and the
 * uploader gets the feedback id, uploads and cleans up. Initialize must be called first so
 * UploaderMaker knows the log directory.
 */
using System;
using BelvaTra.Logging.Utils;
using Newtonsoft.Json;
using BelvaTra.Log;

namespace BelvaTra.Logging.Upload
{
    class LogUploadManager : ILogUpload
    {
        readonly UploaderMaker _uploaderMaker = new UploaderMaker();

        private bool UploadLogFileByCommand(string command)
        {
            try
            {
                var collectLogElriliaMessage = JsonConvert.DeserializeObject<CollectLogElriliaMessage>(command);
                var collectLog = collectLogElriliaMessage.details;

                const string haveDayFlag = "day:" ;
                // Only a clientCmd that begins with day: is read as a date; for example day:
                // followed by a string DateTime.TryParse accepts picks that day, and anything else
                // falls through to the begin time below.
                if (collectLog.clientCmd != null &&  collectLog.clientCmd.IndexOf(haveDayFlag) == 0)
                {
                    try
                    {
                        var stringForDate = collectLog.clientCmd.Substring(haveDayFlag.Length);
                        var dateTime = new DateTime();
                        // TryParse uses the current culture, so the accepted date formats depend
                        // on the machine's settings.
                        if (DateTime.TryParse(stringForDate, out dateTime))
                        {
                            return UploadLogFileOf(dateTime, collectLog.fbId);
                        }
                    }
                    catch
                    {
                        // 无需处理
                    }
                }

                // note1：php报警日志的clientCmd字段格式错误，所以指定时间点默认按fbId创建时间之前的当天上传
                return UploadLogFileOf(collectLog.BeginTime, collectLog.fbId);
            }
            catch (Exception e)
            {
                // A malformed command or missing details ends here, and the method returns false.
                Log.Logging.Impl.Exception(string.Format("Upload Log By Command Error! exception=>{0}", e), null);
            }
            return false;
        }

        public void Initialize(string repositoryName)
        {
            _uploaderMaker.Initialize(repositoryName);
        }

        public bool UploadLogFileOf(DateTime logDateTime, string feedbackId)
        {
            try
            {
                var logUploader = _uploaderMaker.GetLogUploader(logDateTime);
                if (logUploader == null)
                    return false;

                logUploader.SetFeedbackId(feedbackId);
                var ret = logUploader.Upload();

                logUploader.Cleanup();
                return ret;
            }
            catch (Exception)
            {
            }
            // Any exception, including the one thrown when Initialize was never called and the log
            // directory is null, gives false without logging.
            return false;
        }

        public bool UploadSpecificLog(string message)
        {
            return QueueUploadLogTask(WorkType.UploadSpecific, message);
        }

        public bool UploadAllLog(string feedbackId)
        {
            return QueueUploadLogTask(WorkType.UploadAll, feedbackId);
        }

        private bool QueueUploadLogTask(WorkType workType, string workContent)
        {
            // Runs the work directly and returns its result; nothing is queued.
            return OnHandleUploadLogTask(workType, workContent);
        }

        private bool OnHandleUploadLogTask(WorkType workType, string workContent)
        {
            try
            {
                switch (workType)
                {
                    case WorkType.UploadAll:
                        return UploadLogFileOf(DateTime.Now, workContent);
                    case WorkType.UploadSpecific:
                        return UploadLogFileByCommand(workContent);
                }
            }
            catch (Exception e)
            {
                Log.Logging.Impl.Exception(string.Format("Handle Log Work Error! exception=>{0}", e), null);
            }
            return false;
        }
    }
}
