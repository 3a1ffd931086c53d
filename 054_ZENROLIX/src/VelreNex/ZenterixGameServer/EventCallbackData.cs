/*
 * Serializes an integer event id under tag 0 and its JSON payload under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class EventCallBackData : JceStruct
    {
        public int AndroidEngineEventId { get; set; }

        public string JsonData { get; set; } = "{}";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.AndroidEngineEventId, 0);
            _os.Write(this.JsonData, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are required when reading, and they are decoded in tag order, id first,
            // then payload.
            this.AndroidEngineEventId = _is.Read(this.AndroidEngineEventId, 0, true);
            this.JsonData = _is.Read(this.JsonData, 1, true);
        }
    }
}
