using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.CloudGame.Module.Game
{
    /// <summary>
    /// One frame on the cloud-game proxy's web socket: the command, the session token and the
    /// command's Jce bytes.
    /// </summary>
    public sealed class CloudGamePacket : JceStruct
    {
        public string sCommand { get; set; } = "";
        public string sToken { get; set; } = "";
        public List<byte> packetBytes { get; set; } = new List<byte>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sCommand, 0);
            _os.Write(sToken, 1);
            _os.Write(packetBytes, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sCommand = _is.Read(sCommand, 0, false);
            sToken = _is.Read(sToken, 1, false);
            packetBytes = (List<byte>)_is.Read(packetBytes, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sCommand, "sCommand");
            _ds.Display(sToken, "sToken");
            _ds.Display(packetBytes, "packetBytes");
        }
    }
}
