
/*
 * Wraps a single int code under Jce tag 0 that starts at -1, so a read without tag 0 leaves -1.
 */
using Wup.Jce;

namespace VelreNex.MelveVex
{
    public class ChangeGameEntrance : JceStruct
    {
        public int iCode { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = (int) _is.Read(this.iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
    }
}
