/*
 * Serializes a result code under tag 0 and a JSON text payload under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class AndroidGetEngineUpgradeInfoRsp : JceStruct
    {
        public int HResult { get; set; }

        public string JsonData { get; set; } = "{}";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.HResult, 0);
            _os.Write(this.JsonData, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.HResult = _is.Read(this.HResult, 0, true);
            // If tag 1 is absent, JsonData keeps "{}", so a missing payload still parses as an
            // empty JSON object.
            this.JsonData = _is.Read(this.JsonData, 1, false);
        }
    }
}
