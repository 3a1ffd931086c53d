/*
 * Serializes two JSON text fields, engine install data under tag 0 and download data under tag 1,
 * as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class GetEngineInstallEventRsp : JceStruct
    {
        public string EngineInstallJsonData { get; set; } = "{}";

        public string DownLoadJsonData { get; set; } = "{}";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.EngineInstallJsonData, 0, false);
            _os.Write(this.DownLoadJsonData, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are optional on read, so on a new instance either missing field stays
            // "{}".
            this.EngineInstallJsonData = _is.Read(this.EngineInstallJsonData, 0, false);
            this.DownLoadJsonData = _is.Read(this.DownLoadJsonData, 1, false);
        }
    }
}
