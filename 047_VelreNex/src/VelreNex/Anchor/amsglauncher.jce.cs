/*
 * Defines two Jce messages for an anchor launcher. The start notice carries a log directory, a
 * nickname, an id and a version; the log-upload check carries a user id. Fields are bound to fixed
 * tags and written in tag order.
 */
using Wup.Jce;

namespace VelreNex.Anchor
{
    public class StartAnchorLauncherNotice : JceStruct
    {
        public string sLogDir { get; set; } = "";
        public string sPresentNick { get; set; } = "";
        public long lPid { get; set; }
        public string sVersion { get; set; } = "";

        /// <summary>
        /// Every tag is optional here, so a shorter message leaves the missing fields at their
        /// current values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sLogDir = _is.Read(sLogDir, 0, false);
            sPresentNick = _is.Read(sPresentNick, 1, false);
            lPid = _is.Read(lPid, 2, false);
            sVersion = _is.Read(sVersion, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sLogDir, 0, true);
            _os.Write(sPresentNick, 1, true);
            _os.Write(lPid, 2);
            _os.Write(sVersion, 3, true);
        }
    }

    public class AnchorLogUploadStartCheckNotice : JceStruct
    {
        public long lUid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
    }
}
