/*
 * Defines four Jce structs: a message holding one reserve string, a request holding version,
 * download URL, MD5, rule id, test-environment flag, uid and three identity strings, a config
 * holding version and executable path, and a response holding a success code, version, URL, MD5,
 * rule id and Unity path. In each type, ReadFrom and WriteTo use the same tag for the same
 * property, so what WriteTo emits reads back property for property. Every read is optional and
 * passes the property's current value as the default. A stream that lacks a tag therefore leaves
 * that property as it was.
 */
using Wup.Jce;
namespace VelreNex.NORRORIA.UnityGift
{
    /// <summary>
    /// Carries one string at tag 0. sReserve has no initializer, so it stays null until ReadFrom
    /// finds tag 0 or a caller sets it.
    /// </summary>
    public class CheckUpdateUnityGift : JceStruct
    {
        public string sReserve { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sReserve = _is.Read(sReserve, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sReserve, 0, false);
        }
    }

    public class UpdateUnityGiftReq : JceStruct
    {
        public string sVersion { get; set; }

        public string sDownloadUrl { get; set; }

        public string sMd5 { get; set; }

        public int iRuleId { get; set; }

        public int iIsTestEnv { get; set; }

        public long lUid { get; set; }

        public string sGuid { get; set; }

        public string sZenterixUA { get; set; }

        public string sProductUA { get; set; }
        /// <summary>
        /// Tags 0 to 8 follow declaration order. Because no read is required, a stream missing tag
        /// 5 leaves lUid at its current value, which is 0 on a fresh object. The strings have no
        /// initializers, so absent string tags leave them null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sVersion = _is.Read(sVersion, 0, false);
            this.sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            this.sMd5 = _is.Read(sMd5, 2, false);
            this.iRuleId = _is.Read(iRuleId, 3, false);
            this.iIsTestEnv = _is.Read(iIsTestEnv, 4, false);
            this.lUid = _is.Read(lUid, 5, false);
            this.sGuid = _is.Read(sGuid, 6, false);
            this.sZenterixUA = _is.Read(sZenterixUA, 7, false);
            this.sProductUA = _is.Read(sProductUA, 8, false);
        }

        /// <summary>
        /// The ints and the long are written without the extra false argument that the string
        /// writes pass. Any tag changed here must change in ReadFrom too, or the peer decodes
        /// values into the wrong properties.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sVersion, 0, false);
            _os.Write(sDownloadUrl, 1, false);
            _os.Write(sMd5, 2, false);
            _os.Write(iRuleId, 3);
            _os.Write(iIsTestEnv, 4);
            _os.Write(lUid, 5);
            _os.Write(sGuid, 6, false);
            _os.Write(sZenterixUA, 7, false);
            _os.Write(sProductUA, 8, false);
        }
    }

    /// <summary>
    /// The empty-string initializers mean that a fresh instance read from a stream lacking tag 0 or
    /// 1 still holds non-null strings.
    /// </summary>
    public class UnityGiftConfig : JceStruct
    {
        public string sVersion { get; set; } = "";

        public string sExePath { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sVersion = _is.Read(sVersion, 0, false);
            this.sExePath = _is.Read(sExePath, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sVersion, 0, false);
            _os.Write(sExePath, 1, false);
        }
    }

    /// <summary>
    /// Declared internal, unlike the other structs here. The success code comes first at tag 0, and
    /// the strings default to empty, so absent string tags give "" instead of null.
    /// </summary>
    internal class UpdateUnityGiftRsp : JceStruct
    {
        public int iSucceed { get; set; }

        public string sVersion { get; set; } = "";

        public string sUrl { get; set; } = "";

        public string sMd5 { get; set; } = "";

        public int iRuleId { get; set; }

        public string sUnityPath { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.iSucceed = _is.Read(iSucceed, 0, false);
            this.sVersion = _is.Read(sVersion, 1, false);
            this.sUrl = _is.Read(sUrl, 2, false);
            this.sMd5 = _is.Read(sMd5, 3, false);
            this.iRuleId = _is.Read(iRuleId, 4, false);
            this.sUnityPath = _is.Read(sUnityPath, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sVersion, 1, false);
            _os.Write(sUrl, 2, false);
            _os.Write(sMd5, 3, false);
            _os.Write(iRuleId, 4);
            _os.Write(sUnityPath, 5, false);
        }
    }
}
