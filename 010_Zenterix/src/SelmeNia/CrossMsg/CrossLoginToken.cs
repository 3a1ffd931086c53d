/*
 * Pairs a 64-bit id with a string token under Jce tags 0 and 1. If a tag is missing on read, that
 * property keeps its current value.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossLoginToken : JceStruct
{
    public long lUid { get; set; }
    public string sOnceToken { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        lUid = _is.Read(lUid, 0, false);
        sOnceToken = _is.Read(sOnceToken, 1, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lUid, 0);
        _os.Write(sOnceToken, 1, true);
    }
}
