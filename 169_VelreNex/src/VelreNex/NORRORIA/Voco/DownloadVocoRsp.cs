/*
 * Returns the result of a download request as iSucceed, a plugin version, a URL, an MD5 and the
 * task GUID, under Jce tags 0 to 4 shared by ReadFrom and WriteTo.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.Voco
{
    internal class DownloadVocoRsp : JceStruct
    {
        public int iSucceed { get; set; }

        /// <summary>
        /// plugin version
        /// </summary>
        public string sVersion { get; set; } = "";

        public string sUrl { get; set; } = "";
        public string sMd5 { get; set; } = "";
        /// <summary>
        /// Unlike the other strings, sTaskGuid has no initializer, so it stays null until it is set
        /// or decoded from tag 4.
        /// </summary>
        public string sTaskGuid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iSucceed = _is.Read(iSucceed, 0, false);
            sVersion = _is.Read(sVersion, 1, false);
            sUrl = _is.Read(sUrl, 2, false);
            sMd5 = _is.Read(sMd5, 3, false);
            sTaskGuid = _is.Read(sTaskGuid, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sVersion, 1, false);
            _os.Write(sUrl, 2, false);
            _os.Write(sMd5, 3, false);
            _os.Write(sTaskGuid, 4, false);
        }
    }
}
