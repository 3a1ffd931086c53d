/*
 * Mouse event message with an unsigned message code, X and Y coordinates and unsigned flags at
 * tags 0 to 3. Every read is required, and WriteTo uses the same tag for each field.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class RpcMouseEventArgs : JceStruct
    {
        public uint iMessage { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public uint iFlags { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            iMessage = _is.Read(iMessage, 0, true);
            X = _is.Read(X, 1, true);
            Y = _is.Read(Y, 2, true);
            iFlags = _is.Read(iFlags, 3, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMessage, 0);
            _os.Write(X, 1);
            _os.Write(Y, 2);
            _os.Write(iFlags, 3);
        }
    }
}
