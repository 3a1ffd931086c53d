/*
 * Records one change of a guild member's VIP level. It has the same guild, user, operator, P, Pre
 * and HY fields as GuildVipInfo, but it holds an old level, a new level and a time in place of a
 * single level and an add time. WriteTo sends sixteen properties under JCE tags 0 to 15, ReadFrom
 * reads the same tags, and Display dumps them by name in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class GuildVipLog : JceStruct
{
    /// <summary>
    /// Every number in this record is a long except the two ints iOldVip and iNewVip.
    /// </summary>
    private long _lGuildId;

    private long _lUid;

    private string _sName = "";

    private long _lYYId;

    private long _lOpUid;

    private string _sOpName = "";

    private long _lOpYYId;

    /// <summary>
    /// The level is split into old and new values at tags 7 and 8. That extra tag shifts everything
    /// after it by one compared with GuildVipInfo, so sPName is tag 11 here but tag 10 there, and
    /// the two layouts differ from tag 8 onward even where the property names match.
    /// </summary>
    private int _iOldVip;

    private int _iNewVip;

    private long _lTime;

    private long _lPid;

    private string _sPName = "";

    private long _lPreYYId;

    private string _sHYId = "";

    /// <summary>
    /// sOpHYId pairs with the Op fields, and sPreHYId with lPreYYId, by name only; nothing in this
    /// class ties them together.
    /// </summary>
    private string _sOpHYId = "";

    private string _sPreHYId = "";

    public long lGuildId
    {
        get
        {
            return _lGuildId;
        }
        set
        {
            _lGuildId = value;
        }
    }

    public long lUid
    {
        get
        {
            return _lUid;
        }
        set
        {
            _lUid = value;
        }
    }

    public string sName
    {
        get
        {
            return _sName;
        }
        set
        {
            _sName = value;
        }
    }

    public long lYYId
    {
        get
        {
            return _lYYId;
        }
        set
        {
            _lYYId = value;
        }
    }

    public long lOpUid
    {
        get
        {
            return _lOpUid;
        }
        set
        {
            _lOpUid = value;
        }
    }

    public string sOpName
    {
        get
        {
            return _sOpName;
        }
        set
        {
            _sOpName = value;
        }
    }

    public long lOpYYId
    {
        get
        {
            return _lOpYYId;
        }
        set
        {
            _lOpYYId = value;
        }
    }

    public int iOldVip
    {
        get
        {
            return _iOldVip;
        }
        set
        {
            _iOldVip = value;
        }
    }

    public int iNewVip
    {
        get
        {
            return _iNewVip;
        }
        set
        {
            _iNewVip = value;
        }
    }

    public long lTime
    {
        get
        {
            return _lTime;
        }
        set
        {
            _lTime = value;
        }
    }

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

    public string sPName
    {
        get
        {
            return _sPName;
        }
        set
        {
            _sPName = value;
        }
    }

    public long lPreYYId
    {
        get
        {
            return _lPreYYId;
        }
        set
        {
            _lPreYYId = value;
        }
    }

    public string sHYId
    {
        get
        {
            return _sHYId;
        }
        set
        {
            _sHYId = value;
        }
    }

    public string sOpHYId
    {
        get
        {
            return _sOpHYId;
        }
        set
        {
            _sOpHYId = value;
        }
    }

    public string sPreHYId
    {
        get
        {
            return _sPreHYId;
        }
        set
        {
            _sPreHYId = value;
        }
    }

    /// <summary>
    /// Emits tags 0 to 15 with no gaps. The string properties are the ones written with the extra
    /// true argument.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lGuildId, 0);
        _os.Write(lUid, 1);
        _os.Write(sName, 2, true);
        _os.Write(lYYId, 3);
        _os.Write(lOpUid, 4);
        _os.Write(sOpName, 5, true);
        _os.Write(lOpYYId, 6);
        // The old level is written before the new one, matching tags 7 and 8 as ReadFrom expects
        // them.
        _os.Write(iOldVip, 7);
        _os.Write(iNewVip, 8);
        _os.Write(lTime, 9);
        _os.Write(lPid, 10);
        _os.Write(sPName, 11, true);
        _os.Write(lPreYYId, 12);
        _os.Write(sHYId, 13, true);
        _os.Write(sOpHYId, 14, true);
        _os.Write(sPreHYId, 15, true);
    }

    /// <summary>
    /// Reads back each tag that WriteTo emits, in the same ascending order. A missing tag is not an
    /// error here, since every call passes false for required. The property's current value is
    /// handed in, so it is what remains when the tag is absent.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        lGuildId = _is.Read(lGuildId, 0, false);
        lUid = _is.Read(lUid, 1, false);
        sName = _is.Read(sName, 2, false);
        lYYId = _is.Read(lYYId, 3, false);
        lOpUid = _is.Read(lOpUid, 4, false);
        sOpName = _is.Read(sOpName, 5, false);
        lOpYYId = _is.Read(lOpYYId, 6, false);
        iOldVip = _is.Read(iOldVip, 7, false);
        iNewVip = _is.Read(iNewVip, 8, false);
        lTime = _is.Read(lTime, 9, false);
        lPid = _is.Read(lPid, 10, false);
        sPName = _is.Read(sPName, 11, false);
        lPreYYId = _is.Read(lPreYYId, 12, false);
        sHYId = _is.Read(sHYId, 13, false);
        sOpHYId = _is.Read(sOpHYId, 14, false);
        sPreHYId = _is.Read(sPreHYId, 15, false);
    }

    /// <summary>
    /// Prints every property with its name at the given indent level, old level before new,
    /// matching the wire order.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(lGuildId, "lGuildId");
        jceDisplayer.Display(lUid, "lUid");
        jceDisplayer.Display(sName, "sName");
        jceDisplayer.Display(lYYId, "lYYId");
        jceDisplayer.Display(lOpUid, "lOpUid");
        jceDisplayer.Display(sOpName, "sOpName");
        jceDisplayer.Display(lOpYYId, "lOpYYId");
        jceDisplayer.Display(iOldVip, "iOldVip");
        jceDisplayer.Display(iNewVip, "iNewVip");
        jceDisplayer.Display(lTime, "lTime");
        jceDisplayer.Display(lPid, "lPid");
        jceDisplayer.Display(sPName, "sPName");
        jceDisplayer.Display(lPreYYId, "lPreYYId");
        jceDisplayer.Display(sHYId, "sHYId");
        jceDisplayer.Display(sOpHYId, "sOpHYId");
        jceDisplayer.Display(sPreHYId, "sPreHYId");
    }
}
