/*
 * Serializes a result code under tag 0 and the Gid string under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class Aria2AddTaskRsp : JceStruct
    {
        public int HResult { get; set; }

        public string Gid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.HResult, 0);
            _os.Write(this.Gid, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Only HResult is required on read; a missing Gid leaves the empty string, so check
            // HResult before using it.
            this.HResult = _is.Read(this.HResult, 0, true);
            this.Gid = _is.Read(this.Gid, 1, false);
        }
    }
}
