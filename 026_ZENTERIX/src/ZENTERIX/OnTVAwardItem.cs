/*
 * Holds one award entry as twelve fields and moves it through the Jce tagged format. WriteTo emits
 * each field under a fixed tag from 0 to 11, and ReadFrom reads those same tags back into the
 * properties. Display appends a readable dump of the same fields in the same order. The tag
 * numbers form the wire contract, so WriteTo and ReadFrom must keep each field on the same tag.
 */
using Wup.Jce;
namespace ZENTERIX {
public sealed class OnTVAwardItem : JceStruct {
    public string sAwardName {
        get{return _sAwardName;}
        set{_sAwardName = value;}
    }
    /// <summary>
    /// String fields start as empty rather than null, so a fresh instance can be written without
    /// null checks.
    /// </summary>
    private string _sAwardName = "";
    private int _iAwardNum = 0;
    public int iAwardNum {
        get{return _iAwardNum;}
        set{_iAwardNum = value;}
    }
    private int _iAwardType = 0;
    public int iAwardType {
        get{return _iAwardType;}
        set{_iAwardType = value;}
    }
    private string _sAwardArgs = "";
    public string sAwardArgs {
        get{return _sAwardArgs;}
        set{_sAwardArgs = value;}
    }
    /// <summary>
    /// Unlike the other integer fields, iNum defaults to -1 rather than 0.
    /// </summary>
    private int _iNum = -1;
    public int iNum {
        get{return _iNum;}
        set{_iNum = value;}
    }
    private string _sAwardTypeName = "";
    public string sAwardTypeName {
        get{return _sAwardTypeName;}
        set{_sAwardTypeName = value;}
    }
    private int _iCostType = 0;
    public int iCostType {
        get{return _iCostType;}
        set{_iCostType = value;}
    }
    private int _iCostNum = 0;
    public int iCostNum {
        get{return _iCostNum;}
        set{_iCostNum = value;}
    }
    private string _sOtherType = "";
    public string sOtherType {
        get{return _sOtherType;}
        set{_sOtherType = value;}
    }
    private string _sOtherSubType = "";
    public string sOtherSubType {
        get{return _sOtherSubType;}
        set{_sOtherSubType = value;}
    }
    private string _sAwardIcon = "";
    public string sAwardIcon {
        get{return _sAwardIcon;}
        set{_sAwardIcon = value;}
    }
    private int _iAwardItemType = 0;
    public int iAwardItemType {
        get{return _iAwardItemType;}
        set{_iAwardItemType = value;}
    }
    /// <summary>
    /// Renaming a property leaves the wire data unchanged, because only the tag numbers identify
    /// fields. String writes pass an extra true argument that the integer writes do not.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(sAwardName, 0, true);
        _os.Write(iAwardNum, 1);
        _os.Write(iAwardType, 2);
        _os.Write(sAwardArgs, 3, true);
        _os.Write(iNum, 4);
        _os.Write(sAwardTypeName, 5, true);
        _os.Write(iCostType, 6);
        _os.Write(iCostNum, 7);
        _os.Write(sOtherType, 8, true);
        _os.Write(sOtherSubType, 9, true);
        _os.Write(sAwardIcon, 10, true);
        _os.Write(iAwardItemType, 11);
    }
    /// <summary>
    /// Each field's current value is passed to Read along with its tag, and the result is assigned
    /// back. Tags are read in the same ascending order WriteTo uses.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        sAwardName = _is.Read(sAwardName, 0, false);
        iAwardNum = _is.Read(iAwardNum, 1, false);
        iAwardType = _is.Read(iAwardType, 2, false);
        sAwardArgs = _is.Read(sAwardArgs, 3, false);
        iNum = _is.Read(iNum, 4, false);
        sAwardTypeName = _is.Read(sAwardTypeName, 5, false);
        iCostType = _is.Read(iCostType, 6, false);
        iCostNum = _is.Read(iCostNum, 7, false);
        sOtherType = _is.Read(sOtherType, 8, false);
        sOtherSubType = _is.Read(sOtherSubType, 9, false);
        sAwardIcon = _is.Read(sAwardIcon, 10, false);
        iAwardItemType = _is.Read(iAwardItemType, 11, false);
    }
    /// <summary>
    /// Appends to the caller's StringBuilder at the given nesting level and labels each field with
    /// its property name.
    /// </summary>
    public override void Display(System.Text.StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sAwardName, "sAwardName");
        _ds.Display(iAwardNum, "iAwardNum");
        _ds.Display(iAwardType, "iAwardType");
        _ds.Display(sAwardArgs, "sAwardArgs");
        _ds.Display(iNum, "iNum");
        _ds.Display(sAwardTypeName, "sAwardTypeName");
        _ds.Display(iCostType, "iCostType");
        _ds.Display(iCostNum, "iCostNum");
        _ds.Display(sOtherType, "sOtherType");
        _ds.Display(sOtherSubType, "sOtherSubType");
        _ds.Display(sAwardIcon, "sAwardIcon");
        _ds.Display(iAwardItemType, "iAwardItemType");
    }
}
}
