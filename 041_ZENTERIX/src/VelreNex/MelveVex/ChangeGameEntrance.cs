/*
 * Wraps one integer code as Jce tag 0; iCode starts at -1 and keeps it when the tag is absent.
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
