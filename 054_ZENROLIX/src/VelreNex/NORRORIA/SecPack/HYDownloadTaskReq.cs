/*
 * Holds the parameters of a download request and converts them to and from the tagged binary form
 * of the Wup.Jce library. ReadFrom and WriteTo give each field the same tag, from 0 to 12, so a
 * written object reads back into the same properties. Changing a tag on only one side breaks that
 * round trip.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    public class HYDownloadTaskReq : JceStruct
    {
        public string sTaskId { get; set; }

        public string sDownloadUrl { get; set; }

        public string sSaveFileName { get; set; }

        public string sSaveDirectory { get; set; }

        public bool bNeedProgress { get; set; }

        public bool bIsDev { get; set; }

        public long lUid { get; set; }

        /// <summary>
        /// These initial values, like the one on iLimitSpeed, are passed to each Read call as its
        /// fallback, together with a flag saying the tag is not required.
        /// </summary>
        public string sGuid { get; set; } = "";

        public string sZenterixUA { get; set; } = "";

        public string sNetType { get; set; } = "";

        public string sFileMd5 { get; set; } = "";

        public string sUncompressDir { get; set; } = "";

        /// <summary>
        /// 10485760 equals 10 × 1024 × 1024.
        /// </summary>
        public int iLimitSpeed { get; set; } = 10485760;

        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is read as not required, and each cast expects the stream to return the
            // same type as the value passed in.
            this.sTaskId = (string)_is.Read(this.sTaskId, 0, false);
            this.sDownloadUrl = (string)_is.Read(this.sDownloadUrl, 1, false);
            this.sSaveFileName = (string)_is.Read(this.sSaveFileName, 2, false);
            this.sSaveDirectory = (string)_is.Read(this.sSaveDirectory, 3, false);
            this.bNeedProgress = (bool)_is.Read(this.bNeedProgress, 4, false);
            this.bIsDev = (bool)_is.Read(this.bIsDev, 5, false);
            this.lUid = (long)_is.Read(this.lUid, 6, false);
            this.sGuid = (string)_is.Read(this.sGuid, 7, false);
            this.sZenterixUA = (string)_is.Read(this.sZenterixUA, 8, false);
            this.sNetType = (string)_is.Read(this.sNetType, 9, false);
            this.sFileMd5 = (string)_is.Read(this.sFileMd5, 10, false);
            this.sUncompressDir = (string)_is.Read(this.sUncompressDir, 11, false);
            this.iLimitSpeed = (int)_is.Read(this.iLimitSpeed, 12, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Writes follow ascending tag order and mirror ReadFrom tag for tag.
            _os.Write(this.sTaskId, 0, false);
            _os.Write(this.sDownloadUrl, 1, false);
            _os.Write(this.sSaveFileName, 2, true);
            _os.Write(this.sSaveDirectory, 3, true);
            // The bool, long and int writes take only the value and its tag, with no third
            // argument.
            _os.Write(this.bNeedProgress, 4);
            _os.Write(this.bIsDev, 5);
            _os.Write(this.lUid, 6);
            _os.Write(this.sGuid, 7, false);
            _os.Write(this.sZenterixUA, 8, false);
            _os.Write(this.sNetType, 9, false);
            _os.Write(this.sFileMd5, 10, false);
            _os.Write(this.sUncompressDir, 11, false);
            _os.Write(this.iLimitSpeed, 12);
        }
    }
}
