/*
 * Envelope of a log collection command as deserialized by LogUploadManager, holding a message
 * type, a server time, a maximum file size and the CollectLog details.
 */
namespace BelvaTra.Logging.Upload
{
    class CollectLogElriliaMessage
    {

        private string msgTypeField;

        private long serverTimeField;

        private long maxFileSizeField;

        private CollectLog detailsField;


        public string msgType
        {
            get
            {
                return this.msgTypeField;
            }
            set
            {
                this.msgTypeField = value;
            }
        }

        public long serverTime
        {
            get
            {
                return this.serverTimeField;
            }
            set
            {
                this.serverTimeField = value;
            }
        }

        public long maxFileSize
        {
            get
            {
                return this.maxFileSizeField;
            }
            set
            {
                this.maxFileSizeField = value;
            }
        }

        /// <summary>
        /// LogUploadManager reads the request from here; if the JSON lacks it, the resulting null
        /// makes UploadLogFileByCommand fail and return false.
        /// </summary>
        public CollectLog details
        {
            get
            {
                return this.detailsField;
            }
            set
            {
                this.detailsField = value;
            }
        }
    }
}
