/*
 * Serializes one JSON text field, AppJsonInfo, under tag 0 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class CloudLaunchAppReq : JceStruct
    {
        public string AppJsonInfo { get; set; } = "{}";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.AppJsonInfo, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is required on read, so the "{}" default applies only before decoding.
            this.AppJsonInfo = _is.Read(this.AppJsonInfo, 0, true);
        }
    }
}
