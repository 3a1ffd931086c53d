/*
 * Serializes a package name under tag 0 and extra JSON text under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class AndroidLaunchAppReq : JceStruct
    {
        public string PackageName { get; set; } = "";

        public string ExtraJsonInfo { get; set; } = "{}";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.PackageName, 0, false);
            _os.Write(this.ExtraJsonInfo, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags must be present when reading, so the property defaults only cover objects
            // created in code rather than ones decoded from a stream.
            this.PackageName = _is.Read(this.PackageName, 0, true);
            this.ExtraJsonInfo = _is.Read(this.ExtraJsonInfo, 1, true);
        }
    }
}
