/*
 * Holds two strings as Jce tags 0 and 1. TreasureBoxBigAwardNotice carries a list of these in its
 * vElem property.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureBoxNoticeElem : JceStruct
{
    public TreasureBoxNoticeElem()
    {
    }
    private string _sContent = "";
    public string sContent
    {
        get
        {
            return _sContent;
        }
        set
        {
            _sContent = value;
        }
    }
    /// <summary>
    /// sColor is stored as free text; no format is checked when it is set or read.
    /// </summary>
    private string _sColor = "";
    public string sColor
    {
        get
        {
            return _sColor;
        }
        set
        {
            _sColor = value;
        }
    }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sContent, 0, true);
        _os.Write(this.sColor, 1, true);
    }
    /// <summary>
    /// Both tags are optional on read, so a missing one keeps the empty-string default of a new
    /// instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.sContent = _is.Read(this.sContent, 0, false);
        this.sColor = _is.Read(this.sColor, 1, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.sContent, "sContent");
        _ds.Display(this.sColor, "sColor");
    }
}
}
