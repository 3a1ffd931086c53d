/*
 * Two requests for uploading logs, one with a feedback type and description, one with a feedback
 * id. Each stamps a date, using the caller's string when it is non-empty and otherwise today's
 * date as year_month_day joined by underscores.
 */
using System;

namespace Zenterix.MessageBus.CmdLog
{
    public class UploadLogReq
    {
        //反馈类型
        public string fbType = "";

        //问题描述
        public string fbDetails = "";

        //时间
        public string date = "";

        //构造函数
        public UploadLogReq(string type, string details, string now = "")
        {
            this.fbDetails = details;
            this.fbType = type;

            // Null and empty both fall back to today, so an explicit empty string cannot clear the
            // date.
            if (null != now && 0 < now.Length)
            {
                this.date = now;
            }
            else
            {
                this.date = DateTime.Now.ToString("yyyy_MM_dd");
            }
        }
    }


    public class UpLoadLogWithFeedBackIDReq
    {
        //反馈ID
        public string feedBackId { get; set; } = "";

        //时间
        public string date = "";

        //构造函数
        public UpLoadLogWithFeedBackIDReq(string _fbid, string now = "")
        {
            this.feedBackId = _fbid;

            if (null != now && 0 < now.Length)
            {
                this.date = now;
            }
            else
            {
                this.date = DateTime.Now.ToString("yyyy_MM_dd");
            }
        }
    }
}
