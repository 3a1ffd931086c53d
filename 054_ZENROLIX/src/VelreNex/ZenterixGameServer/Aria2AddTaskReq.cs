/*
 * Serializes a URL under tag 0 and a destination string under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class Aria2AddTaskReq : JceStruct
    {
        public string Url { get; set; } = "";

        public string Dest { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Url, 0, false);
            _os.Write(this.Dest, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are required when reading, unlike Aria2AddTaskRsp, where tag 1 is
            // optional.
            this.Url = _is.Read(this.Url, 0, true);
            this.Dest = _is.Read(this.Dest, 1, true);
        }
    }
}
