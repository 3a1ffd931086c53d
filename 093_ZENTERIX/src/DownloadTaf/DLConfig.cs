/*
 * Holds the shared names and codes of the downloader protocol: the servant name, the function
 * names, the notice message ids 1001 to 1003, the register and unregister codes, the action types
 * 0 to 4 and the notify types 0 to 2.
 */
namespace DownloadTaf
{
    public class DLConfig
    {
        public static readonly string DLServanet_Name = "Servantworker.Downloader";

        public static readonly string DLFunction_Register = "register";

        public static readonly string DLFunction_Download = "download";

        public static readonly string DLFunction_DLCancel = "downloadcancel";

        public static readonly string DLFunction_DLPause = "downloadpause";

        public static readonly string DLFunction_DLNotice = "downloadnotice";

        public static readonly int DLNoticeMessage_Started = 1001;

        public static readonly int DLNoticeMessage_Progress = 1002;

        public static readonly int DLNoticeMessage_Completed = 1003;

        /// <summary>
        /// RegisterType values: register 0, unregister 1.
        /// </summary>
        public static readonly int DLMsg_Register = 0;

        public static readonly int DLMsg_Unregister = 1;

        /// <summary>
        /// These are static readonly fields, not const, so they cannot be used as switch case
        /// labels; compare them with if chains instead.
        /// </summary>
        public static readonly int DLActionType_Progress = 0;

        public static readonly int DLActionType_Pause = 1;

        public static readonly int DLActionType_Cancel = 2;

        public static readonly int DLActionType_Begin = 3;

        public static readonly int DLActionType_Completed = 4;

        public static readonly int DLNotifyType_All = 0;

        public static readonly int DLNotifyType_Single = 1;

        public static readonly int DLNotifyType_None = 2;
    }
}
