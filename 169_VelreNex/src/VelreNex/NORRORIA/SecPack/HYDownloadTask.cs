/*
 * Three Jce structs report on a download task keyed by sTaskId at tag 0: progress as a double,
 * completion with a file path, and failure with an error code and a second task id. Each ReadFrom
 * uses the same tags as its WriteTo. The encoded bytes carry tags only and no type name, so the
 * receiver must already know which struct to decode.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    public class HYDownloadTaskProgressUpdate : JceStruct
    {
        public string sTaskId { get; set; }
        public double dProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            dProgress = (double)_is.Read(dProgress, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(dProgress, 1);
        }
    }

    public class HYDownloadTaskFinished : JceStruct
    {
        public string sTaskId { get; set; }
        public string sPathFilename { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sPathFilename = _is.Read(sPathFilename, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(sPathFilename, 1, false);
        }
    }

    public class HYDownloadTaskFailed : JceStruct
    {
        public string sTaskId { get; set; }
        public int iErrorCode { get; set; }
        /// <summary>
        /// sExistTaskId comes at tag 2, after the error code; like the other fields it is optional,
        /// so a failure report may leave it out.
        /// </summary>
        public string sExistTaskId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            iErrorCode = _is.Read(iErrorCode, 1, false);
            sExistTaskId = _is.Read(sExistTaskId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(iErrorCode, 1);
            _os.Write(sExistTaskId, 2, false);
        }
    }
}
