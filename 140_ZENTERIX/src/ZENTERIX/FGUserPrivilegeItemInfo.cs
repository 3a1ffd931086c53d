/*
 * Holds one privilege item record and moves it to and from the JCE tagged binary format. WriteTo
 * emits the ten fields under tags 0 to 9 in declaration order, and ReadFrom reads them back by the
 * same tags. Display prints each field by name into a StringBuilder. The tag numbers are the wire
 * contract, so WriteTo and ReadFrom must agree on every one.
 */
namespace ZENTERIX;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;


public sealed class FGUserPrivilegeItemInfo : JceStruct
{
    private int _iPriId = default(int);
    private int _iPriType = default(int);
    /// <summary>
    /// String fields start as empty text, so they are not null until a caller assigns null; tButton
    /// and mExtInfo have no initializer and start null.
    /// </summary>
    private string _sPriName = "";
    private string _sPriDesc = "";
    private string _sPriSipDesc = "";
    private string _sPriIcon = "";
    private int _iWeight = default(int);
    private int _iState = default(int);
    public int iPriId { get => _iPriId; set => _iPriId = value; }
    public int iPriType { get => _iPriType; set => _iPriType = value; }
    public string sPriName { get => _sPriName; set => _sPriName = value; }
    public string sPriDesc { get => _sPriDesc; set => _sPriDesc = value; }
    public string sPriSipDesc { get => _sPriSipDesc; set => _sPriSipDesc = value; }
    public string sPriIcon { get => _sPriIcon; set => _sPriIcon = value; }
    public int iWeight { get => _iWeight; set => _iWeight = value; }
    public int iState { get => _iState; set => _iState = value; }
    public FGUserPriItemButton tButton { get; set; }
    public Dictionary<string, string> mExtInfo { get; set; }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iPriId, 0);
        _os.Write(iPriType, 1);
        _os.Write(sPriName, 2, true);
        _os.Write(sPriDesc, 3, true);
        _os.Write(sPriSipDesc, 4, true);
        _os.Write(sPriIcon, 5, true);
        _os.Write(iWeight, 6);
        _os.Write(iState, 7);
        // tButton is cast to JceStruct so the nested-struct overload of Write is chosen; it goes
        // out under tag 8, after the two state ints at tags 6 and 7.
        _os.Write((JceStruct) tButton, 8);
        _os.Write((System.Collections.IDictionary) mExtInfo, 9);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        // Each Read gets the current value as its fallback and is marked not required, so a tag
        // absent from the stream leaves that field as it was.
        iPriId = _is.Read(iPriId, 0, false);
        iPriType = _is.Read(iPriType, 1, false);
        sPriName = _is.Read(sPriName, 2, false);
        sPriDesc = _is.Read(sPriDesc, 3, false);
        sPriSipDesc = _is.Read(sPriSipDesc, 4, false);
        sPriIcon = _is.Read(sPriIcon, 5, false);
        iWeight = _is.Read(iWeight, 6, false);
        iState = _is.Read(iState, 7, false);
        tButton = (FGUserPriItemButton) _is.Read<FGUserPriItemButton>(tButton, 8, false);
        mExtInfo = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(mExtInfo, 9, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iPriId, "iPriId");
        _ds.Display(iPriType, "iPriType");
        _ds.Display(sPriName, "sPriName");
        _ds.Display(sPriDesc, "sPriDesc");
        _ds.Display(sPriSipDesc, "sPriSipDesc");
        _ds.Display(sPriIcon, "sPriIcon");
        _ds.Display(iWeight, "iWeight");
        _ds.Display(iState, "iState");
        _ds.Display<FGUserPriItemButton>(tButton, "tButton");
        _ds.Display<string, string>(mExtInfo, "mExtInfo");
    }
}
