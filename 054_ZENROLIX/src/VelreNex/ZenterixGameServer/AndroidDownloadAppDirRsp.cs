/*
 * Serializes a result code under tag 0 and a directory string under tag 1 as a Jce struct.
 */
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class AndroidDownloadAppDirRsp : JceStruct
    {
        public int HResult { get; set; }

        public string AppDir { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.HResult, 0);
            _os.Write(this.AppDir, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.HResult = _is.Read(this.HResult, 0, true);
            // Tag 1 is optional on read, so an absent AppDir keeps its empty default.
            this.AppDir = _is.Read(this.AppDir, 1, false);
        }
    }
}
