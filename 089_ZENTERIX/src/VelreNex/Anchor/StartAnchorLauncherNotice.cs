/*
 * JCE message holding a log directory, a nickname, a version string and lPid. The declaration
 * order differs from the tag order: lPid is tag 2 and sVersion is tag 3, and WriteTo and ReadFrom
 * both follow the tags rather than the declarations.
 */
namespace VelreNex.Anchor
{
    public class StartAnchorLauncherNotice : Wup.Jce.JceStruct
    {
        public string sLogDir { get; set; } = "";

        public string sPresentNick { get; set; } = "";

        public string sVersion { get; set; } = "";

        public long lPid { get; set; }
        #region 序列化/反序列化
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sLogDir = _is.Read(sLogDir, 0, false);
            sPresentNick = _is.Read(sPresentNick, 1, false);
            lPid = _is.Read(lPid, 2, false);
            sVersion = _is.Read(sVersion, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sLogDir, 0, true);
            _os.Write(this.sPresentNick, 1, true);
            _os.Write(this.lPid, 2);
            _os.Write(this.sVersion, 3, true);
        }

        #endregion

        public StartAnchorLauncherNotice() { }
    }
}
