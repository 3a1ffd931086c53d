/*
 * Serializes a result code under tag 0 and a root path string under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class AndroidDownloadRootPathRsp : JceStruct
    {
        public int HResult { get; set; }

        public string RootPath { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.HResult, 0);
            _os.Write(this.RootPath, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.HResult = _is.Read(this.HResult, 0, true);
            // Tag 1 is optional on read, so when it is absent RootPath stays the empty string.
            this.RootPath = _is.Read(this.RootPath, 1, false);
        }
    }
}
