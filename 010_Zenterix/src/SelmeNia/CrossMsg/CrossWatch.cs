/*
 * Carries a 64-bit id, an enter flag, opaque bytes, a second flag and an int window state as Jce
 * tags 0 to 4. ReadFrom and WriteTo use identical tag order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossWatch : JceStruct
{
    public long lPid { get; set; }

    public bool bEnter { get; set; }

    public List<byte> vData { get; set; }

    public bool bEixtRoom { get; set; }

    public int iClientWndState { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        lPid = _is.Read(lPid, 0, false);
        bEnter = _is.Read(bEnter, 1, false);
        // vData keeps its current value when tag 2 is missing.
        vData = (List<byte>) _is.Read(vData, 2, false);
        bEixtRoom = _is.Read(bEixtRoom, 3, false);
        iClientWndState = _is.Read(iClientWndState, 4, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lPid, 0);
        _os.Write(bEnter, 1);
        _os.Write(vData, 2);
        _os.Write(bEixtRoom, 3);
        _os.Write(iClientWndState, 4);
    }
}
