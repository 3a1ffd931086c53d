/*
 * Carries a log directory, a nickname, a process id and a version string as JCE tags 0 to 3, in
 * the same order in WriteTo and ReadFrom.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Anchor
{
    /**
     * 启动通知
     */
    public class StartAnchorLauncherNotice : JceStruct
    {
        public string sLogDir { get; set; } = "";
        public string sPresentNick { get; set; } = "";
        public long lPid { get; set; }
        public string sVersion { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // Each tag is read with the required flag false, and the current value is passed in.
            // The string properties start as "", so they hold "" rather than null until a value is
            // read.
            this.sLogDir = _is.Read(this.sLogDir, 0, false);
            this.sPresentNick = _is.Read(this.sPresentNick, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.sVersion = _is.Read(this.sVersion, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sLogDir, 0, true);
            _os.Write(this.sPresentNick, 1, true);
            _os.Write(this.lPid, 2);
            _os.Write(this.sVersion, 3, true);
        }
    }
}
