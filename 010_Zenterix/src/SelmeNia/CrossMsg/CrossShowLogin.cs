/*
 * Sends a window handle under Jce tag 0 as a 64-bit integer. ReadFrom reads it through an int
 * local that defaults to zero, then converts the result back to nint.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossShowLogin : JceStruct
{
    public nint ownerWindow { get; set; } = nint.Zero;

    public override void ReadFrom(JceInputStream _is)
    {
        var ownerWindow2 = 0;
        ownerWindow = (nint) _is.Read(ownerWindow2, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(ownerWindow.ToInt64(), 0);
    }
}
