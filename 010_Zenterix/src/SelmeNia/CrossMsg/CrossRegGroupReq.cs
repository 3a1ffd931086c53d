/*
 * Serializes a request as Jce tags 0 to 4: an int id, an int type, a 64-bit id, a string list and
 * a flag. Reading and writing follow the same order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossRegGroupReq : JceStruct
{
    public bool bReg { get; set; } = true;

    public int iReqId { get; set; }

    public int iType { get; set; }

    public long lPid { get; set; }

    public List<string> vGroups { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iReqId = _is.Read(iReqId, 0, false);
        iType = _is.Read(iType, 1, false);
        lPid = _is.Read(lPid, 2, false);
        vGroups = (List<string>) _is.Read(vGroups, 3, false);
        // bReg comes last, at tag 4. On a new instance, a message without that tag leaves it at
        // its initial true.
        bReg = _is.Read(bReg, 4, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iReqId, 0);
        _os.Write(iType, 1);
        _os.Write(lPid, 2);
        _os.Write(vGroups, 3);
        _os.Write(bReg, 4);
    }
}
