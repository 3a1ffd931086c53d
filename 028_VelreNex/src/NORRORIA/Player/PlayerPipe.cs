/*
 * UpdatePlayerReq and UpdatePlayerRsp are the request and response bodies of a player update
 * exchange, written and read as JCE structs by numbered tags. The request carries a version,
 * download URL, checksum, rule id, test-environment flag, user id, guid and UA string at tags 0 to
 * 7. The response returns a success flag, version, URL, checksum and rule id at tags 0 to 4. The
 * two types share no state, and their tag layouts differ, so neither decodes as the other.
 */
using System.Diagnostics.CodeAnalysis;

namespace VelreNex.NORRORIA.Player
{
    class UpdatePlayerReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// None of these request strings has an initializer, so a new request holds null strings
        /// until they are assigned or read. UpdatePlayerRsp is different: its strings start as
        /// empty.
        /// </summary>
        public string sVersion { get; set; }
        public string sDownloadUrl { get; set; }
        public string sMd5 { get; set; }
        public int iRuleId { get; set; }
        public int iIsTestEnv { get; set; }
        public long lUid { get; set; }
        public string sGuid { get; set; }
        public string sZenterixUA { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sVersion = _is.Read(sVersion, 0, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            sMd5 = _is.Read(sMd5, 2, false);
            iRuleId = _is.Read(iRuleId, 3, false);
            iIsTestEnv = _is.Read(iIsTestEnv, 4, false);
            lUid = _is.Read(lUid, 5, false);
            sGuid = _is.Read(sGuid, 6, false);
            sZenterixUA = _is.Read(sZenterixUA, 7, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sVersion, 0, true);
            _os.Write(sDownloadUrl, 1, true);
            _os.Write(sMd5, 2, true);
            _os.Write(iRuleId, 3);
            _os.Write(iIsTestEnv, 4);
            _os.Write(lUid, 5);
            _os.Write(sGuid, 6, true);
            _os.Write(sZenterixUA, 7, true);
        }
    };


    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    class UpdatePlayerRsp : Wup.Jce.JceStruct
    {
        public int iSucceed { get; set; }
        public string sVersion { get; set; } = "";
        public string sUrl { get; set; } = "";
        public string sMd5 { get; set; } = "";
        public int iRuleId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Every response tag is optional. A reply missing tag 0 keeps whatever iSucceed
            // already held, which is 0 on a new instance.
            iSucceed = _is.Read(iSucceed, 0, false);
            sVersion = _is.Read(sVersion, 1, false);
            sUrl = _is.Read(sUrl, 2, false);
            sMd5 = _is.Read(sMd5, 3, false);
            iRuleId = _is.Read(iRuleId, 4, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sVersion, 1, true);
            _os.Write(sUrl, 2, true);
            _os.Write(sMd5, 3, true);
            _os.Write(iRuleId, 4);
        }
    };
}
