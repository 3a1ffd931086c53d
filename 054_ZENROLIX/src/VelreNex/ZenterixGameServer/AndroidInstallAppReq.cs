/*
 * Serializes a package name under tag 0 and JSON app details under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class AndroidInstallAppReq : JceStruct
    {
        public string PackageName { get; set; } = "";

        public string JsonAppInfo { get; set; } = "{}";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.PackageName, 0, false);
            _os.Write(this.JsonAppInfo, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are required on read, so the "" and "{}" defaults only matter for objects
            // built locally, not decoded ones.
            this.PackageName = _is.Read(this.PackageName, 0, true);
            this.JsonAppInfo = _is.Read(this.JsonAppInfo, 1, true);
        }
    }
}
