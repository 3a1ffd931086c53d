/*
 * Defines two JCE structs. StartAnchorLauncherNotice has three strings and an Int64 lPid at tags 0
 * to 3, and AnchorLogUploadStartCheckNotice has a single Int64 lUid at tag 0. Neither overrides
 * Display, and in each one ReadFrom and WriteTo use the same tags in the same order.
 */
namespace VelreNex.Anchor
{
    #region 原JCE命名空间 ZENTERIXAnchor

    public class StartAnchorLauncherNotice : Wup.Jce.JceStruct
    {
        public string sLogDir { get; set; } = "";
        public string sPresentNick { get; set; } = "";
        public long lPid { get; set; } = 0;
        public string sVersion { get; set; } = "";


        /// <summary>
        /// Reads pass false, so missing strings stay empty and lPid stays 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.sLogDir = _is.ReadString(this.sLogDir, 0, false);
            this.sPresentNick = _is.ReadString(this.sPresentNick, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.sVersion = _is.ReadString(this.sVersion, 3, false);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            // The three strings pass the extra true argument; lPid at tag 2 does not.
            _os.Write(this.sLogDir, 0, true);
            _os.Write(this.sPresentNick, 1, true);
            _os.Write(this.lPid, 2);
            _os.Write(this.sVersion, 3, true);

        }
    }

    public class AnchorLogUploadStartCheckNotice : Wup.Jce.JceStruct
    {
        public long lUid { get; set; } = 0;


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.lUid = _is.Read(this.lUid, 0, false);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            _os.Write(this.lUid, 0);

        }
    }

    #endregion
}
