/*
 * Jce message pairing an int type at tag 0 with a double ratio at tag 1; both are required when
 * read.
 */
using Wup.Jce;
namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class UpdateResolutionType:JceStruct
    {
        public int type { get; set; }

        public double ratio { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.type = _is.Read(this.type, 0, true);
            this.ratio = _is.Read(this.ratio, 1, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.type, 0);
            _os.Write(this.ratio, 1);
        }

    }
}
