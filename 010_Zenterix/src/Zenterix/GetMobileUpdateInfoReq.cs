/*
 * Serializes a request under Jce tags 0 to 3, 6 and 7: a UserId, three scalars and two
 * string-keyed maps. WriteTo and ReadFrom use the same tags, and Display renders the same fields
 * by name at nesting level _level.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class GetMobileUpdateInfoReq : JceStruct
{
    /// <summary>
    /// tId and both maps have no initializer, so a new instance holds null for them until they are
    /// set or read.
    /// </summary>
    public UserId tId { get; set; }

    private string _sSystemMobileInfo = "";

    public string sSystemMobileInfo
    {
        get => _sSystemMobileInfo;
        set => _sSystemMobileInfo = value;
    }

    private string _sMd5 = "";

    public string sMd5
    {
        get => _sMd5;
        set => _sMd5 = value;
    }

    private int _iLCID;

    public int iLCID
    {
        get => _iLCID;
        set => _iLCID = value;
    }

    public Dictionary<string, string> mpDynamicScript { get; set; }

    public Dictionary<string, int> mpVariableType { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tId, 0);
        _os.Write(sSystemMobileInfo, 1, true);
        _os.Write(sMd5, 2, true);
        _os.Write(iLCID, 3);
        // Tags 4 and 5 are skipped. The maps take 6 and 7 in both WriteTo and ReadFrom, so both
        // sides must keep this numbering.
        _os.Write(mpDynamicScript, 6);
        _os.Write(mpVariableType, 7);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        tId = _is.Read(tId, 0, false);
        sSystemMobileInfo = _is.Read(sSystemMobileInfo, 1, false);
        sMd5 = _is.Read(sMd5, 2, false);
        iLCID = _is.Read(iLCID, 3, false);
        mpDynamicScript = (Dictionary<string, string>) _is.Read(mpDynamicScript, 6, false);
        mpVariableType = (Dictionary<string, int>) _is.Read(mpVariableType, 7, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(tId, "tId");
        jceDisplayer.Display(sSystemMobileInfo, "sSystemMobileInfo");
        jceDisplayer.Display(sMd5, "sMd5");
        jceDisplayer.Display(iLCID, "iLCID");
        jceDisplayer.Display(mpDynamicScript, "mpDynamicScript");
        jceDisplayer.Display(mpVariableType, "mpVariableType");
    }
}
