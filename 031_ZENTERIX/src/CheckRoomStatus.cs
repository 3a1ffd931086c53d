/*
 * Carries a single list of presenter entries under tag 0, with matching write, read and display
 * code.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
public sealed class CheckRoomStatus : JceStruct
{
    public List<CRPresenterInfo> vPidList
    {
        get; set;
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((object)vPidList, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Null until read or assigned. An absent tag keeps the current value.
        vPidList = (List<CRPresenterInfo>)_is.Read<List<CRPresenterInfo>>(vPidList, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        new JceDisplayer(_os, _level).Display(vPidList, "vPidList");
    }
}
}
