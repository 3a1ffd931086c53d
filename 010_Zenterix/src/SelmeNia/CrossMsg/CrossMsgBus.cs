/*
 * Pairs a string with an opaque byte payload as Jce tags 0 and 1. Read and write use the same
 * tags, so one instance round-trips.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossMsgBus : JceStruct
{
    public string sUri { get; set; }

    public List<byte> vData { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        sUri = _is.Read(sUri, 0, false);
        vData = (List<byte>) _is.Read(vData, 1, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sUri, 0, true);
        _os.Write(vData, 1);
    }
}
