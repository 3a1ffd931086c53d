/*
 * Wraps one opaque byte list under Jce tag 0. The list is read as optional and written back under
 * the same tag.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg;

internal class CrossMetric : JceStruct
{
    public List<byte> vData { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        vData = (List<byte>) _is.Read(vData, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(vData, 0);
    }
}
