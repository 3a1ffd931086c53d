/*
 * Holds five int settings and a list of string-to-string dictionaries, mapped to Jce tags 0 to 5.
 * TreasureBox keeps one of these in tBaseInfo under its own tag 5. WriteTo, ReadFrom and Display
 * all cover the six values in the same tag order.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureBoxBaseCfg : JceStruct
{
    public TreasureBoxBaseCfg()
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
    /// <summary>
    /// iReadySecMax and iRobSecMax are plain ints with no bounds check, so any value, including a
    /// negative one, is stored and written unchanged.
    /// </summary>
    private int _iReadySecMax;
    public int iReadySecMax
    {
        get
        {
            return _iReadySecMax;
        }
        set
        {
            _iReadySecMax = value;
        }
    }
    private int _iRobSecMax;
    public int iRobSecMax
    {
        get
        {
            return _iRobSecMax;
        }
        set
        {
            _iRobSecMax = value;
        }
    }
    private int _iAwardType;
    public int iAwardType
    {
        get
        {
            return _iAwardType;
        }
        set
        {
            _iAwardType = value;
        }
    }
    private int _iAwardTerm;
    public int iAwardTerm
    {
        get
        {
            return _iAwardTerm;
        }
        set
        {
            _iAwardTerm = value;
        }
    }
    /// <summary>
    /// Each list element is a separate dictionary, so the value is a sequence of key/value groups.
    /// The property starts as null.
    /// </summary>
    public List<Dictionary<string, string>> vAwardTermArgs { get; set; }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iBoxType, 0);
        _os.Write(this.iReadySecMax, 1);
        _os.Write(this.iRobSecMax, 2);
        _os.Write(this.iAwardType, 3);
        _os.Write(this.iAwardTerm, 4);
        _os.Write(this.vAwardTermArgs, 5);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        this.iBoxType = _is.Read(this.iBoxType, 0, false);
        this.iReadySecMax = _is.Read(this.iReadySecMax, 1, false);
        this.iRobSecMax = _is.Read(this.iRobSecMax, 2, false);
        this.iAwardType = _is.Read(this.iAwardType, 3, false);
        this.iAwardTerm = _is.Read(this.iAwardTerm, 4, false);
        // The read result is cast to List<Dictionary<string, string>>. The current value is passed
        // in and is returned when tag 5 is absent.
        this.vAwardTermArgs = (List<Dictionary<string, string>>)_is.Read(this.vAwardTermArgs, 5, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.iBoxType, "iBoxType");
        _ds.Display(this.iReadySecMax, "iReadySecMax");
        _ds.Display(this.iRobSecMax, "iRobSecMax");
        _ds.Display(this.iAwardType, "iAwardType");
        _ds.Display(this.iAwardTerm, "iAwardTerm");
        _ds.Display(this.vAwardTermArgs, "vAwardTermArgs");
    }
}
}
