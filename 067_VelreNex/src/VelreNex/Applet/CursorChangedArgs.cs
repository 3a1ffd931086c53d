/*
 * Jce wrapper for one integer cursor type at tag 0, held in a public field rather than a property
 * and read as optional.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class CursorChangedArgs : JceStruct
    {
        public int iCursorType;

        public override void ReadFrom(JceInputStream _is)
        {
            iCursorType = _is.Read(iCursorType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCursorType, 0);
        }
    }
}
