/*
 * Two Jce structs that each map their properties to numbered tags, so ReadFrom and WriteTo must
 * use the same tag for a field. The launcher notice carries a log directory, nick, pid and version
 * on tags 0 to 3, and the upload notice carries a uid on tag 0.
 */
using Wup.Jce;

namespace VelreNex.Anchor
{
    /// <summary>
    /// 通知启动主播启动器
    /// </summary>
    public class StartAnchorLauncherNotice : Wup.Jce.JceStruct
    {
        public string sLogDir { get; set; } = "";

        public string sPresentNick { get; set; } = "";

        public long lPid { get; set; } 

        public string sVersion { get; set; } = "";


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the property's current value and false, so a missing tag is
            // allowed.
            this.sLogDir = _is.Read(this.sLogDir, 0, false);
            this.sPresentNick = _is.Read(this.sPresentNick, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.sVersion = _is.Read(this.sVersion, 3, false);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Tag order 0 to 3 matches ReadFrom.
            _os.Write(this.sLogDir, 0, true);
            _os.Write(this.sPresentNick, 1, true);
            _os.Write(this.lPid, 2);
            _os.Write(this.sVersion, 3, true);
        }
    }


    /// <summary>
    /// 主播日志上传重启 通知
    /// </summary>
    public class AnchorLogUploadStartCheckNotice : Wup.Jce.JceStruct
    {
        public long lUid { get; set; } 

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // The uid goes on tag 0, the same tag ReadFrom reads.
            _os.Write(this.lUid, 0);
        }
    }
}
