/*
 * Holds one int window state under Jce tag 0, read as optional and written under the same tag.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossWndState : JceStruct
{
    public int iWndState { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iWndState = _is.Read(iWndState, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iWndState, 0);
    }
}
