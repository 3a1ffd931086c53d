/*
 * Holds one visibility flag under Jce tag 0. If the tag is missing on read, the flag keeps its
 * current value.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossWndMsg : JceStruct
{
    public bool bVisibled { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        bVisibled = _is.Read(bVisibled, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(bVisibled, 0);
    }
}
