/*
 * Carries a nested UserId, a nickname string, four long ids and a short type through Jce tags 0 to
 * 6. WriteTo and ReadFrom use the same tag for each property, and Display prints them in tag
 * order. Changing one property's tag in only one method would send that value into a different
 * property or drop it on read.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureLotteryDrawReq : JceStruct
{
    public TreasureLotteryDrawReq()
    {
    }
    /// <summary>
    /// tId has no initializer and stays null until it is assigned or read. ReadFrom casts the
    /// object read for tag 0 back to UserId.
    /// </summary>
    public UserId tId { get; set; }
    private string _sStarterNick = "";
    public string sStarterNick
    {
        get
        {
            return _sStarterNick;
        }
        set
        {
            _sStarterNick = value;
        }
    }
    private long _lSid;
    public long lSid
    {
        get
        {
            return _lSid;
        }
        set
        {
            _lSid = value;
        }
    }
    private long _lSubSid;
    public long lSubSid
    {
        get
        {
            return _lSubSid;
        }
        set
        {
            _lSubSid = value;
        }
    }
    /// <summary>
    /// iFromType is a short, so the short overloads are used on write and read, and it cannot hold
    /// values beyond the short range.
    /// </summary>
    private short _iFromType;
    public short iFromType
    {
        get
        {
            return _iFromType;
        }
        set
        {
            _iFromType = value;
        }
    }
    private long _lRoomId;
    public long lRoomId
    {
        get
        {
            return _lRoomId;
        }
        set
        {
            _lRoomId = value;
        }
    }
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
    /// <summary>
    /// lSid, lSubSid, lRoomId and lPid are all longs at tags 2, 3, 5 and 6. If any two tags were
    /// swapped, each value would land in the other property on read.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tId, 0);
        _os.Write(this.sStarterNick, 1, true);
        _os.Write(this.lSid, 2);
        _os.Write(this.lSubSid, 3);
        _os.Write(this.iFromType, 4);
        _os.Write(this.lRoomId, 5);
        _os.Write(this.lPid, 6);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId)_is.Read(this.tId, 0, false);
        this.sStarterNick = _is.Read(this.sStarterNick, 1, false);
        this.lSid = _is.Read(this.lSid, 2, false);
        this.lSubSid = _is.Read(this.lSubSid, 3, false);
        this.iFromType = _is.Read(this.iFromType, 4, false);
        this.lRoomId = _is.Read(this.lRoomId, 5, false);
        this.lPid = _is.Read(this.lPid, 6, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.tId, "tId");
        _ds.Display(this.sStarterNick, "sStarterNick");
        _ds.Display(this.lSid, "lSid");
        _ds.Display(this.lSubSid, "lSubSid");
        _ds.Display(this.iFromType, "iFromType");
        _ds.Display(this.lRoomId, "lRoomId");
        _ds.Display(this.lPid, "lPid");
    }
}
}
