/*
 * Serializes a report under Jce tags 0 to 3: a UserId, two ints and a string. ReadFrom, WriteTo
 * and Display follow the same tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class ReportMobileUpdateResultReq : JceStruct
{
    /// <summary>
    /// tId has no initializer and starts null, while the other members start at 0 or empty.
    /// </summary>
    public UserId tId { get; set; }

    private int _iRuleId;

    public int iRuleId
    {
        get => _iRuleId;
        set => _iRuleId = value;
    }

    private int _iType;

    public int iType
    {
        get => _iType;
        set => _iType = value;
    }

    private string _sSystemMobileInfo = "";

    public string sSystemMobileInfo
    {
        get => _sSystemMobileInfo;
        set => _sSystemMobileInfo = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tId, 0);
        _os.Write(iRuleId, 1);
        _os.Write(iType, 2);
        _os.Write(sSystemMobileInfo, 3, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        tId = _is.Read(tId, 0, false);
        iRuleId = _is.Read(iRuleId, 1, false);
        iType = _is.Read(iType, 2, false);
        // sSystemMobileInfo uses tag 3 here but tag 1 in GetMobileUpdateInfoReq, so the two
        // structs' tags are not interchangeable.
        sSystemMobileInfo = _is.Read(sSystemMobileInfo, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(tId, "tId");
        jceDisplayer.Display(iRuleId, "iRuleId");
        jceDisplayer.Display(iType, "iType");
        jceDisplayer.Display(sSystemMobileInfo, "sSystemMobileInfo");
    }
}
