/*
 * Holds one integer code on tag 0, which is read as optional and written back on the same tag; the
 * code starts at -1.
 */
using Wup.Jce;

namespace VelreNex.MelveVex
{
    public class ChangeGameEntrance : JceStruct
    {
        public int iCode { get; set; } = -1;
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }
}
