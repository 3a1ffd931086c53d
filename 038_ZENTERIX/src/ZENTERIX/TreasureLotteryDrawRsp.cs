/*
 * Holds a long id, an int code, a short type and two strings, mapped to Jce tags 0 to 4. WriteTo,
 * ReadFrom and Display walk the same five properties in tag order, and every string starts as
 * empty text.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureLotteryDrawRsp : JceStruct
{
    public TreasureLotteryDrawRsp()
    {
    }
    private long _lStarterUid;
    public long lStarterUid
    {
        get
        {
            return _lStarterUid;
        }
        set
        {
            _lStarterUid = value;
        }
    }
    /// <summary>
    /// iRetCode is passed through as a plain int; nothing here maps its values to outcomes.
    /// </summary>
    private int _iRetCode;
    public int iRetCode
    {
        get
        {
            return _iRetCode;
        }
        set
        {
            _iRetCode = value;
        }
    }
    /// <summary>
    /// iPrizeType is a short, unlike the int iRetCode, so tag 2 uses the short overloads.
    /// </summary>
    private short _iPrizeType;
    public short iPrizeType
    {
        get
        {
            return _iPrizeType;
        }
        set
        {
            _iPrizeType = value;
        }
    }
    private string _sNickName = "";
    public string sNickName
    {
        get
        {
            return _sNickName;
        }
        set
        {
            _sNickName = value;
        }
    }
    private string _sPrizeName = "";
    public string sPrizeName
    {
        get
        {
            return _sPrizeName;
        }
        set
        {
            _sPrizeName = value;
        }
    }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lStarterUid, 0);
        _os.Write(this.iRetCode, 1);
        _os.Write(this.iPrizeType, 2);
        _os.Write(this.sNickName, 3, true);
        _os.Write(this.sPrizeName, 4, true);
    }
    /// <summary>
    /// All five tags are optional. If tag 1 is missing, iRetCode keeps its current value, which is
    /// 0 on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.lStarterUid = _is.Read(this.lStarterUid, 0, false);
        this.iRetCode = _is.Read(this.iRetCode, 1, false);
        this.iPrizeType = _is.Read(this.iPrizeType, 2, false);
        this.sNickName = _is.Read(this.sNickName, 3, false);
        this.sPrizeName = _is.Read(this.sPrizeName, 4, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.lStarterUid, "lStarterUid");
        _ds.Display(this.iRetCode, "iRetCode");
        _ds.Display(this.iPrizeType, "iPrizeType");
        _ds.Display(this.sNickName, "sNickName");
        _ds.Display(this.sPrizeName, "sPrizeName");
    }
}
}
