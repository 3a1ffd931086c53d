/*
 * Holds two ints and an opaque byte list as Jce tags 0 to 2. Every tag is optional on read, and a
 * missing one keeps the property's current value.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossRegGroupRsp : JceStruct
{
    public int iReqId { get; set; }

    public int iSuccess { get; set; }

    public List<byte> vData { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iReqId = _is.Read(iReqId, 0, false);
        iSuccess = _is.Read(iSuccess, 1, false);
        vData = (List<byte>) _is.Read(vData, 2, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iReqId, 0);
        _os.Write(iSuccess, 1);
        _os.Write(vData, 2);
    }
}
