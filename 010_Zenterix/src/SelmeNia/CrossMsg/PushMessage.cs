/*
 * Carries two 64-bit values, iUri and iMsgId, and an opaque byte payload as Jce tags 0 to 2. Each
 * is optional on read and written under the same tag.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class PushMessage : JceStruct
{
    public long iUri { get; set; }

    public long iMsgId { get; set; }

    public List<byte> vData { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iUri = _is.Read(iUri, 0, false);
        iMsgId = _is.Read(iMsgId, 1, false);
        vData = (List<byte>) _is.Read(vData, 2, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iUri, 0);
        _os.Write(iMsgId, 1);
        _os.Write(vData, 2);
    }
}
