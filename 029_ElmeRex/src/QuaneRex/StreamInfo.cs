/*
 * Holds one stream record as a Jce struct with twenty-two fields, each bound to a fixed tag from 0
 * to 21. WriteTo emits the fields under those tags, ReadFrom fills them back by the same tags, and
 * Display prints them with their names. Any field added or renumbered must therefore change
 * consistently in all three methods. The properties pass values straight through to their backing
 * fields and check nothing.
 */
namespace QuaneRex {
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// 该结构用于查询直播流的数据
/// </summary>
public sealed class StreamInfo : JceStruct {

    /// <summary>
    /// Numbers start at zero and strings at the empty string. A freshly constructed struct
    /// therefore writes no null strings unless a setter assigns null.
    /// </summary>
    private long _lPid;
    private long _lUid;
    private long _lTid;
    private long _lSid;
    private string _sNick = "";
    private string _sFlvUri = "";
    private int _iCurLine;
    private bool _bIsH265;
    private int _iCurRate;
    private string _sFlvUrlSuffix = "";
    private string _sFlvAntiCode = "";
    private string _sStreamName = "";
    private int _iIsP2PSupport;
    private string _sP2PUrl = "";
    private string _sP2PUrlSuffix = "";
    private string _sP2PAntiCode = "";
    private long _lFreeFlag;
    private int _iIsHEVCSupport;
    private string _sRspFlvAntiCode = "";
    private int _iLiveRate;
    /// <summary>
    /// The two lists have no initializer, so they stay null until a setter or ReadFrom supplies
    /// one.
    /// </summary>
    private List < string > _vFlvIPList;
    private List < string > _vP2pIPList;
    
    /// <summary>
    /// This and every property below only reads or writes its backing field. Ranges and meanings
    /// come from whatever code fills the struct.
    /// </summary>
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

    public long lTid
    {
        get
        {
             return _lTid;
        }
        set
        {
             _lTid = value;
        }
    }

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

    public string sNick
    {
        get
        {
             return _sNick;
        }
        set
        {
             _sNick = value;
        }
    }

    public string sFlvUri
    {
        get
        {
             return _sFlvUri;
        }
        set
        {
             _sFlvUri = value;
        }
    }

    public int iCurLine
    {
        get
        {
             return _iCurLine;
        }
        set
        {
             _iCurLine = value;
        }
    }

    public bool bIsH265
    {
        get
        {
             return _bIsH265;
        }
        set
        {
             _bIsH265 = value;
        }
    }

    public int iCurRate
    {
        get
        {
             return _iCurRate;
        }
        set
        {
             _iCurRate = value;
        }
    }

    public string sFlvUrlSuffix
    {
        get
        {
             return _sFlvUrlSuffix;
        }
        set
        {
             _sFlvUrlSuffix = value;
        }
    }

    public string sFlvAntiCode
    {
        get
        {
             return _sFlvAntiCode;
        }
        set
        {
             _sFlvAntiCode = value;
        }
    }

    public string sStreamName
    {
        get
        {
             return _sStreamName;
        }
        set
        {
             _sStreamName = value;
        }
    }

    public int iIsP2PSupport
    {
        get
        {
             return _iIsP2PSupport;
        }
        set
        {
             _iIsP2PSupport = value;
        }
    }

    public string sP2PUrl
    {
        get
        {
             return _sP2PUrl;
        }
        set
        {
             _sP2PUrl = value;
        }
    }

    public string sP2PUrlSuffix
    {
        get
        {
             return _sP2PUrlSuffix;
        }
        set
        {
             _sP2PUrlSuffix = value;
        }
    }

    public string sP2PAntiCode
    {
        get
        {
             return _sP2PAntiCode;
        }
        set
        {
             _sP2PAntiCode = value;
        }
    }

    public long lFreeFlag
    {
        get
        {
             return _lFreeFlag;
        }
        set
        {
             _lFreeFlag = value;
        }
    }

    public int iIsHEVCSupport
    {
        get
        {
             return _iIsHEVCSupport;
        }
        set
        {
             _iIsHEVCSupport = value;
        }
    }

    public string sRspFlvAntiCode
    {
        get
        {
             return _sRspFlvAntiCode;
        }
        set
        {
             _sRspFlvAntiCode = value;
        }
    }

    public int iLiveRate
    {
        get
        {
             return _iLiveRate;
        }
        set
        {
             _iLiveRate = value;
        }
    }

    public List < string > vFlvIPList
    {
        get
        {
             return _vFlvIPList;
        }
        set
        {
             _vFlvIPList = value;
        }
    }

    public List < string > vP2pIPList
    {
        get
        {
             return _vP2pIPList;
        }
        set
        {
             _vP2pIPList = value;
        }
    }
    
    /// <summary>
    /// Leaves every field at its initializer; the setters or ReadFrom fill it afterwards.
    /// </summary>
    public StreamInfo()
    {
    }

    /// <summary>
    /// Writes each field under its own tag, from 0 up to 21. A reader matches fields by tag, not by
    /// position, so changing a tag number breaks reading of data written under the old number.
    /// </summary>
    override public void WriteTo(JceOutputStream _os)
    {
        _os.Write(lPid, 0);
        _os.Write(lUid, 1);
        _os.Write(lTid, 2);
        _os.Write(lSid, 3);
        _os.Write(sNick, 4, false);
        _os.Write(sFlvUri, 5, false);
        _os.Write(iCurLine, 6);
        _os.Write(bIsH265, 7);
        _os.Write(iCurRate, 8);
        _os.Write(sFlvUrlSuffix, 9, false);
        _os.Write(sFlvAntiCode, 10, false);
        _os.Write(sStreamName, 11, false);
        _os.Write(iIsP2PSupport, 12);
        _os.Write(sP2PUrl, 13, false);
        _os.Write(sP2PUrlSuffix, 14, false);
        _os.Write(sP2PAntiCode, 15, false);
        _os.Write(lFreeFlag, 16);
        _os.Write(iIsHEVCSupport, 17);
        _os.Write(sRspFlvAntiCode, 18, false);
        _os.Write(iLiveRate, 19);
        // The casts to object make C# overload resolution pick the stream's object overload of
        // Write for the lists.
        _os.Write((object) vFlvIPList, 20);
        _os.Write((object) vP2pIPList, 21);
    }

    /// <summary>
    /// Each read passes the field's current value as the default and false as the required flag. A
    /// tag missing from the input therefore leaves that field as it was, instead of failing. On a
    /// new struct, a missing tag yields zero, false or the empty string.
    /// </summary>
    override public void ReadFrom(JceInputStream _is)
    {
        lPid = _is.Read(lPid, 0, false);
        lUid = _is.Read(lUid, 1, false);
        lTid = _is.Read(lTid, 2, false);
        lSid = _is.Read(lSid, 3, false);
        sNick = _is.Read(sNick, 4, false);
        sFlvUri = _is.Read(sFlvUri, 5, false);
        iCurLine = _is.Read(iCurLine, 6, false);
        bIsH265 = _is.Read(bIsH265, 7, false);
        iCurRate = _is.Read(iCurRate, 8, false);
        sFlvUrlSuffix = _is.Read(sFlvUrlSuffix, 9, false);
        sFlvAntiCode = _is.Read(sFlvAntiCode, 10, false);
        sStreamName = _is.Read(sStreamName, 11, false);
        iIsP2PSupport = _is.Read(iIsP2PSupport, 12, false);
        sP2PUrl = _is.Read(sP2PUrl, 13, false);
        sP2PUrlSuffix = _is.Read(sP2PUrlSuffix, 14, false);
        sP2PAntiCode = _is.Read(sP2PAntiCode, 15, false);
        lFreeFlag = _is.Read(lFreeFlag, 16, false);
        iIsHEVCSupport = _is.Read(iIsHEVCSupport, 17, false);
        sRspFlvAntiCode = _is.Read(sRspFlvAntiCode, 18, false);
        iLiveRate = _is.Read(iLiveRate, 19, false);
        // The generic reads return the list typed for the cast back to List<string>. If tag 20 or
        // 21 is absent, the previous list is kept, which is null on a new struct.
        vFlvIPList = (List<string>) _is.Read<List<string>>(vFlvIPList, 20, false);
        vP2pIPList = (List<string>) _is.Read<List<string>>(vP2pIPList, 21, false);
    }

    /// <summary>
    /// Appends every field with its name through JceDisplayer at the given nesting level, in tag
    /// order, to build a readable dump.
    /// </summary>
    override public void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lPid, "lPid");
        _ds.Display(lUid, "lUid");
        _ds.Display(lTid, "lTid");
        _ds.Display(lSid, "lSid");
        _ds.Display(sNick, "sNick");
        _ds.Display(sFlvUri, "sFlvUri");
        _ds.Display(iCurLine, "iCurLine");
        _ds.Display(bIsH265, "bIsH265");
        _ds.Display(iCurRate, "iCurRate");
        _ds.Display(sFlvUrlSuffix, "sFlvUrlSuffix");
        _ds.Display(sFlvAntiCode, "sFlvAntiCode");
        _ds.Display(sStreamName, "sStreamName");
        _ds.Display(iIsP2PSupport, "iIsP2PSupport");
        _ds.Display(sP2PUrl, "sP2PUrl");
        _ds.Display(sP2PUrlSuffix, "sP2PUrlSuffix");
        _ds.Display(sP2PAntiCode, "sP2PAntiCode");
        _ds.Display(lFreeFlag, "lFreeFlag");
        _ds.Display(iIsHEVCSupport, "iIsHEVCSupport");
        _ds.Display(sRspFlvAntiCode, "sRspFlvAntiCode");
        _ds.Display(iLiveRate, "iLiveRate");
        // Uses the generic overload so the list contents are displayed as strings.
        _ds.Display< string>(vFlvIPList, "vFlvIPList");
        _ds.Display< string>(vP2pIPList, "vP2pIPList");

    }
}
}
