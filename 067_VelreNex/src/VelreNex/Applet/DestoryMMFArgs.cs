/*
 * Same single-integer layout as DestoryControlArgs: one code at tag 0, written plainly and read as
 * optional.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class DestoryMMFArgs : JceStruct
    {
        public int iDestoryCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iDestoryCode = _is.Read(iDestoryCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iDestoryCode, 0);
        }
    }
}
