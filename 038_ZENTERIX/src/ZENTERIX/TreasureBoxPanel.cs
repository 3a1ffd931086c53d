/*
 * Wraps an int count, one nested TreasureBox and a long id. They are written and read under Jce
 * tags 0 to 2 and printed by name.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureBoxPanel : JceStruct
{
    public TreasureBoxPanel()
    {
    }
    private int _iTotal;
    public int iTotal
    {
        get
        {
            return _iTotal;
        }
        set
        {
            _iTotal = value;
        }
    }
    /// <summary>
    /// tBoxInfo starts as null. ReadFrom casts the object returned for tag 1 back to TreasureBox,
    /// and keeps the current value if the tag is absent.
    /// </summary>
    public TreasureBox tBoxInfo { get; set; }
    private long _lPid;
    public long lPid
    {
        get
        {
            return _lPid;
        }
        set
        {
            _lPid = value;
        }
    }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iTotal, 0);
        _os.Write(this.tBoxInfo, 1);
        _os.Write(this.lPid, 2);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        this.iTotal = _is.Read(this.iTotal, 0, false);
        this.tBoxInfo = (TreasureBox)_is.Read(this.tBoxInfo, 1, false);
        this.lPid = _is.Read(this.lPid, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.iTotal, "iTotal");
        _ds.Display(this.tBoxInfo, "tBoxInfo");
        _ds.Display(this.lPid, "lPid");
    }
}
}
