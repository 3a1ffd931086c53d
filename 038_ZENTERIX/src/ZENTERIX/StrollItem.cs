/*
 * Holds two longs, three strings and an int, mapped to Jce tags 0 to 5. WriteTo and ReadFrom walk
 * the same tags in the same order, and Display labels each value with its property name. Adding a
 * field therefore means touching all three methods with one new tag number.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class StrollItem : JceStruct
{
    public StrollItem()
    {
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
    /// lTimeStamp is a plain long; the code fixes no unit or epoch for it.
    /// </summary>
    private long _lTimeStamp;
    public long lTimeStamp
    {
        get
        {
            return _lTimeStamp;
        }
        set
        {
            _lTimeStamp = value;
        }
    }
    /// <summary>
    /// The three string fields default to empty text, so an unset sNickName, sAvatarUrl or sTelmeTo
    /// holds empty text rather than null.
    /// </summary>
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
    private string _sAvatarUrl = "";
    public string sAvatarUrl
    {
        get
        {
            return _sAvatarUrl;
        }
        set
        {
            _sAvatarUrl = value;
        }
    }
    private string _sTelmeTo = "";
    public string sTelmeTo
    {
        get
        {
            return _sTelmeTo;
        }
        set
        {
            _sTelmeTo = value;
        }
    }
    /// <summary>
    /// iRoomId is an int while lPid is a long, so ReadFrom picks the int overload for tag 5 from
    /// this type.
    /// </summary>
    private int _iRoomId;
    public int iRoomId
    {
        get
        {
            return _iRoomId;
        }
        set
        {
            _iRoomId = value;
        }
    }
    /// <summary>
    /// Tags 2, 3 and 4 use the string overload with its extra true argument; the numeric tags use
    /// the two-argument form.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lPid, 0);
        _os.Write(this.lTimeStamp, 1);
        _os.Write(this.sNickName, 2, true);
        _os.Write(this.sAvatarUrl, 3, true);
        _os.Write(this.sTelmeTo, 4, true);
        _os.Write(this.iRoomId, 5);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        this.lPid = _is.Read(this.lPid, 0, false);
        this.lTimeStamp = _is.Read(this.lTimeStamp, 1, false);
        this.sNickName = _is.Read(this.sNickName, 2, false);
        this.sAvatarUrl = _is.Read(this.sAvatarUrl, 3, false);
        this.sTelmeTo = _is.Read(this.sTelmeTo, 4, false);
        this.iRoomId = _is.Read(this.iRoomId, 5, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.lPid, "lPid");
        _ds.Display(this.lTimeStamp, "lTimeStamp");
        _ds.Display(this.sNickName, "sNickName");
        _ds.Display(this.sAvatarUrl, "sAvatarUrl");
        _ds.Display(this.sTelmeTo, "sTelmeTo");
        _ds.Display(this.iRoomId, "iRoomId");
    }
}
}
