/*
 * Describes one download job to start: task id, source URL, file name and save directory, whether
 * progress is wanted, plus a dev flag and uid, guid, UA and network-type strings. ReadFrom and
 * WriteTo both walk tags 0 to 9 in the same order, and each property's tag must agree between
 * them.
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
        /// <summary>
        /// iNeedProgress is an int flag at tag 4, while bIsDev at tag 5 is a bool. They go through
        /// different Write overloads, so changing either type changes what is encoded for that tag.
        /// </summary>
        public int iNeedProgress { get; set; }
        public bool bIsDev { get; set; }
        public long lUid { get; set; }
        /// <summary>
        /// The three trailing strings start as "", so WriteTo gets a non-null string for tags 7 to
        /// 9 unless a caller assigns null.
        /// </summary>
        public string sGuid { get; set; } = "";
        public string sZenterixUA { get; set; } = "";
        public string sNetType { get; set; } = "";

        /// <summary>
        /// Tags 0 to 9 are read in order. lUid, sGuid, sZenterixUA and sNetType mirror the trailing
        /// fields of DownloadVocoReq under lower tag numbers.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            sSaveFileName = _is.Read(sSaveFileName, 2, false);
            sSaveDirectory = _is.Read(sSaveDirectory, 3, false);
            iNeedProgress = _is.Read(iNeedProgress, 4, false);
            bIsDev = _is.Read(bIsDev, 5, false);
            lUid = _is.Read(lUid, 6, false);
            sGuid = _is.Read(sGuid, 7, false);
            sZenterixUA = _is.Read(sZenterixUA, 8, false);
            sNetType = _is.Read(sNetType, 9, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(sDownloadUrl, 1, false);
            _os.Write(sSaveFileName, 2, false);
            _os.Write(sSaveDirectory, 3, false);
            _os.Write(iNeedProgress, 4);
            _os.Write(bIsDev, 5);
            _os.Write(lUid, 6);
            _os.Write(sGuid, 7, false);
            _os.Write(sZenterixUA, 8, false);
            _os.Write(sNetType, 9, false);
        }
    }
}
