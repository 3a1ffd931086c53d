/*
 * Carries a named message with an opaque byte payload and an int as Jce tags 0, 1 and 2.
 * MsgProcessName starts at 2, and ReadFrom keeps that value when tag 2 is absent.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossAdvertise;

public class CrossAdvMsgBus : JceStruct
{
    public string MsgBusName { get; set; } = "";

    public List<byte> vData { get; set; }

    public int MsgProcessName { get; set; } = 2;

    public override void ReadFrom(JceInputStream _is)
    {
        MsgBusName = _is.Read(MsgBusName, 0, false);
        vData = (List<byte>) _is.Read(vData, 1, false);
        MsgProcessName = _is.Read(MsgProcessName, 2, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(MsgBusName, 0, true);
        _os.Write(vData, 1);
        _os.Write(MsgProcessName, 2);
    }
}
