/*
 * Two JCE-encoded notices for the anchor side: one carries a log directory, a nickname, a pid and
 * a version string, the other a single uid. In each, ReadFrom and WriteTo use the same tag numbers
 * in the same order, so the tags, not the property names, form the wire contract.
 */
using Wup.Jce;

namespace VelreNex.Anchor
{
    public class StartAnchorLauncherNotice : JceStruct
    {
        public string sLogDir { get; set; } = "";
        public string sPresentNick { get; set; } = "";
        public long lPid { get; set; } = 0;
        public string sVersion { get; set; } = "";

        /// <summary>
        /// Every read is optional, so a sender that omits a tag leaves that property at its
        /// initializer value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sLogDir = (string)_is.Read(this.sLogDir, 0, false);
            this.sPresentNick = (string)_is.Read(this.sPresentNick, 1, false);
            this.lPid = (long)_is.Read(this.lPid, 2, false);
            this.sVersion = (string)_is.Read(this.sVersion, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sLogDir, 0, true);
            _os.Write(this.sPresentNick, 1, true);
            _os.Write(this.lPid, 2);
            _os.Write(this.sVersion, 3, true);
        }
    }


    public class AnchorLogUploadStartCheckNotice : JceStruct
    {
        public long lUid { get; set; } = 0;
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = (long)_is.Read(this.lUid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
    }
}
