/*
 * Handshake frame that EndPoint sends first, with the sender's process id at tag 0 and the shared
 * secret at tag 1, both required when read.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC
{
    public class HelloMessage : JceStruct
    {
        public int pid { get; set; }
        public int secret { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            pid = _is.Read(pid, 0, true);
            secret = _is.Read(secret, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(pid, 0);
            _os.Write(secret, 1);
        }
    }
}
