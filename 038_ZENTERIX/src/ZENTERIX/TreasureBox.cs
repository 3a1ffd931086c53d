/*
 * Combines two nested TreasureBoxUsr values, an int, a long, a string, a nested TreasureBoxBaseCfg
 * and two further ints into one Jce struct. WriteTo writes them under tags 0 to 5, then 7 and 8.
 * ReadFrom reads the same tags and casts the nested results back to their struct types. Display
 * prints every property in that tag order.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureBox : JceStruct
{
    public TreasureBox()
    {
    }
    /// <summary>
    /// The nested struct properties tSender, tReceiver and tBaseInfo have no initializer, so each
    /// is null on a new instance until it is assigned or read.
    /// </summary>
    public TreasureBoxUsr tSender { get; set; }
    public TreasureBoxUsr tReceiver { get; set; }
    private int _iItemType;
    public int iItemType
    {
        get
        {
            return _iItemType;
        }
        set
        {
            _iItemType = value;
        }
    }
    private long _lCreateTime;
    public long lCreateTime
    {
        get
        {
            return _lCreateTime;
        }
        set
        {
            _lCreateTime = value;
        }
    }
    private string _sBoxId = "";
    public string sBoxId
    {
        get
        {
            return _sBoxId;
        }
        set
        {
            _sBoxId = value;
        }
    }
    public TreasureBoxBaseCfg tBaseInfo { get; set; }
    private int _iState;
    public int iState
    {
        get
        {
            return _iState;
        }
        set
        {
            _iState = value;
        }
    }
    private int _iStateRetSec;
    public int iStateRetSec
    {
        get
        {
            return _iStateRetSec;
        }
        set
        {
            _iStateRetSec = value;
        }
    }
    /// <summary>
    /// Tag 6 is not used: numbering jumps from 5 to 7, so no property here receives a tag-6 value.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tSender, 0);
        _os.Write(this.tReceiver, 1);
        _os.Write(this.iItemType, 2);
        _os.Write(this.lCreateTime, 3);
        _os.Write(this.sBoxId, 4, true);
        _os.Write(this.tBaseInfo, 5);
        _os.Write(this.iState, 7);
        _os.Write(this.iStateRetSec, 8);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        // Each nested read returns an object, which is cast to the concrete struct type. The
        // current property value is passed in and is kept when the tag is absent.
        this.tSender = (TreasureBoxUsr)_is.Read(this.tSender, 0, false);
        this.tReceiver = (TreasureBoxUsr)_is.Read(this.tReceiver, 1, false);
        this.iItemType = _is.Read(this.iItemType, 2, false);
        this.lCreateTime = _is.Read(this.lCreateTime, 3, false);
        this.sBoxId = _is.Read(this.sBoxId, 4, false);
        this.tBaseInfo = (TreasureBoxBaseCfg)_is.Read(this.tBaseInfo, 5, false);
        this.iState = _is.Read(this.iState, 7, false);
        this.iStateRetSec = _is.Read(this.iStateRetSec, 8, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.tSender, "tSender");
        _ds.Display(this.tReceiver, "tReceiver");
        _ds.Display(this.iItemType, "iItemType");
        _ds.Display(this.lCreateTime, "lCreateTime");
        _ds.Display(this.sBoxId, "sBoxId");
        _ds.Display(this.tBaseInfo, "tBaseInfo");
        _ds.Display(this.iState, "iState");
        _ds.Display(this.iStateRetSec, "iStateRetSec");
    }
}
}
