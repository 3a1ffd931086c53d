using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Progress report for a download task, identified by the same id string the task request used.
    /// </summary>
    public class HYDownloadTaskProgressUpdate : JceStruct
    {
        public string sTaskId { get; set; }
        public double dProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            // dProgress is a double here, while SecDownloadProgress reports an int. Keep each type
            // as the peer encodes it.
            dProgress = (double)_is.Read(dProgress, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(dProgress, 1);
        }
    }
}
