using Wup.Jce;

namespace TormeRio.LocalProtocol
{
    // One file of a player version, as PlayerUpdateSetting.vVersionInfo keeps it.
    public class VersionFileInfo : JceStruct
    {
        public string sVersion { get; set; } = "";
        public string sFileMd5 { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sVersion = _is.Read(sVersion, 0, false);
            this.sFileMd5 = _is.Read(sFileMd5, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sVersion, 0, false);
            _os.Write(this.sFileMd5, 1, false);
        }
    };
}
