/*
 * Holds an int under Jce tag 0 and four strings under tags 1 to 4. WriteTo and ReadFrom follow the
 * same tag order, and Display prints each value with its property name. iBoxType shares its name
 * with TreasureBoxBaseCfg.iBoxType, but nothing in these structs links the two.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureBoxUICfg : JceStruct
{
    public TreasureBoxUICfg()
    {
    }
    private int _iBoxType;
    public int iBoxType
    {
        get
        {
            return _iBoxType;
        }
        set
        {
            _iBoxType = value;
        }
    }
    private string _sBoxName = "";
    public string sBoxName
    {
        get
        {
            return _sBoxName;
        }
        set
        {
            _sBoxName = value;
        }
    }
    private string _sIconUrl = "";
    public string sIconUrl
    {
        get
        {
            return _sIconUrl;
        }
        set
        {
            _sIconUrl = value;
        }
    }
    private string _sUIUrl = "";
    public string sUIUrl
    {
        get
        {
            return _sUIUrl;
        }
        set
        {
            _sUIUrl = value;
        }
    }
    /// <summary>
    /// sUIExInfo is free-form text that this struct neither parses nor checks.
    /// </summary>
    private string _sUIExInfo = "";
    public string sUIExInfo
    {
        get
        {
            return _sUIExInfo;
        }
        set
        {
            _sUIExInfo = value;
        }
    }
    /// <summary>
    /// Writes the int at tag 0 first, then the four strings in tag order 1 to 4 using the
    /// three-argument overload.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iBoxType, 0);
        _os.Write(this.sBoxName, 1, true);
        _os.Write(this.sIconUrl, 2, true);
        _os.Write(this.sUIUrl, 3, true);
        _os.Write(this.sUIExInfo, 4, true);
    }
    /// <summary>
    /// Missing tags leave the current values in place, so on a new instance an absent string reads
    /// as empty rather than null.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iBoxType = _is.Read(this.iBoxType, 0, false);
        this.sBoxName = _is.Read(this.sBoxName, 1, false);
        this.sIconUrl = _is.Read(this.sIconUrl, 2, false);
        this.sUIUrl = _is.Read(this.sUIUrl, 3, false);
        this.sUIExInfo = _is.Read(this.sUIExInfo, 4, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.iBoxType, "iBoxType");
        _ds.Display(this.sBoxName, "sBoxName");
        _ds.Display(this.sIconUrl, "sIconUrl");
        _ds.Display(this.sUIUrl, "sUIUrl");
        _ds.Display(this.sUIExInfo, "sUIExInfo");
    }
}
}
