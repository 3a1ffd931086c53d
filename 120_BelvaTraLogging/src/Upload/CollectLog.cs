/*
 * Data holder for the details of a log collection command, filled by Newtonsoft.Json from JSON
 * whose keys match these property names. LogUploadManager reads clientCmd for an optional day to
 * upload and fbId as the feedback id. BeginTime turns logBeginTime into a local DateTime, which is
 * used when no day is given.
 */
namespace BelvaTra.Logging.Upload
{
    class CollectLog
    {

        private string deviceTypeField;

        private string isRequireSupplementaryField;

        private string appVersionField;

        /// <summary>
        /// Milliseconds since the Unix epoch, as BeginTime reads it.
        /// </summary>
        private long logBeginTimeField;

        private string appIdField;

        private string fbIdField;

        private long logEndTimeField;

        private string logNameListField;

        private long logDeadlineTimeField;

        private string clientCmdField;


        /// <summary>
        /// Plain properties over backing fields; Newtonsoft.Json matches JSON keys to these names
        /// case-insensitively by default.
        /// </summary>
        public string deviceType
        {
            get
            {
                return this.deviceTypeField;
            }
            set
            {
                this.deviceTypeField = value;
            }
        }

        public string isRequireSupplementary
        {
            get
            {
                return this.isRequireSupplementaryField;
            }
            set
            {
                this.isRequireSupplementaryField = value;
            }
        }

        public string appVersion
        {
            get
            {
                return this.appVersionField;
            }
            set
            {
                this.appVersionField = value;
            }
        }

        public long logBeginTime
        {
            get
            {
                return this.logBeginTimeField;
            }
            set
            {
                this.logBeginTimeField = value;
            }
        }

        public string appId
        {
            get
            {
                return this.appIdField;
            }
            set
            {
                this.appIdField = value;
            }
        }

        /// <summary>
        /// Passed on as the feedback id that LogHttpUploader puts into the upload request.
        /// </summary>
        public string fbId
        {
            get
            {
                return this.fbIdField;
            }
            set
            {
                this.fbIdField = value;
            }
        }

        public long logEndTime
        {
            get
            {
                return this.logEndTimeField;
            }
            set
            {
                this.logEndTimeField = value;
            }
        }

        public string logNameList
        {
            get
            {
                return this.logNameListField;
            }
            set
            {
                this.logNameListField = value;
            }
        }

        public long logDeadlineTime
        {
            get
            {
                return this.logDeadlineTimeField;
            }
            set
            {
                this.logDeadlineTimeField = value;
            }
        }

        /// <summary>
        /// A value starting with day: and followed by a date that DateTime.TryParse accepts selects
        /// that day for upload in LogUploadManager.
        /// </summary>
        public string clientCmd
        {
            get
            {
                return this.clientCmdField;
            }
            set
            {
                this.clientCmdField = value;
            }
        }

        /// <summary>
        /// Adds logBeginTime as milliseconds to the UTC Unix epoch and converts the result to local
        /// time; for example 3600000 gives one hour past the epoch in UTC, then shifted by the
        /// machine's offset.
        /// </summary>
        public System.DateTime BeginTime
        {
            get
            { 
                System.DateTime unixBaseTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
                var result = unixBaseTime.AddMilliseconds(logBeginTime); 
                result = result.ToLocalTime();
                return result;
            }
        }
    }
}
