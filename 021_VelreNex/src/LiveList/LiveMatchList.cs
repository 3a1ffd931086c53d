/*
 * Defines the request and response messages for fetching a paged list of live matches, plus two
 * small string records, all serialized with the tagged JCE format. A caller fills a request with a
 * user id, page number and page size, then writes it with WriteTo. The reply is decoded by calling
 * ReadFrom on a response, which carries cache timing, a page of LiveListInfo entries and paging
 * totals. The Tmp variants add an integer id at tag 1 in the request and tag 2 in the response,
 * which shifts each later tag up by one. Display on every type renders its fields by name into a
 * StringBuilder.
 */
namespace LiveList;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using LiveBase;
using LiveMatch;
using ZENTERIX;

/// <summary>
/// Pairs a content string with an icon string at tags 0 and 1. Both start as empty strings rather
/// than null.
/// </summary>
public sealed class CornerInfo : JceStruct
{
    public CornerInfo()
    {
    }


    private string _sContent = "";

    public string sContent
    {
        get
        {
            return _sContent;
        }

        set{
            _sContent = value;
        }
    }

    private string _sIcon = "";

    public string sIcon
    {
        get
        {
            return _sIcon;
        }

        set{
            _sIcon = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sContent, 0, true);
        _os.Write(sIcon, 1, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // A missing tag keeps the current value, so a fresh instance keeps its empty strings when
        // a field is absent.
        sContent = _is.Read(sContent, 0, false);
        sIcon = _is.Read(sIcon, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sContent, "sContent");
        _ds.Display(this.sIcon, "sIcon");
    }
}

/// <summary>
/// Response to a live-list page request. Tag 0 holds the cache timing, tag 1 the list entries, and
/// tags 2 to 5 the paging counters, which all stay 0 until decoded.
/// </summary>
public sealed class GetMatchLiveLisResp : JceStruct
{
    public GetMatchLiveLisResp()
    {
    }


    /// <summary>
    /// This auto-property has no initializer, so it is null on a new instance until ReadFrom or a
    /// caller assigns it; vList below behaves the same way.
    /// </summary>
    public CacheInfo tCacheInfo{
        get;

        set;
    }

    public List<LiveListInfo> vList{
        get;

        set;
    }

    private int _iPageNo = 0;

    public int iPageNo
    {
        get
        {
            return _iPageNo;
        }

        set{
            _iPageNo = value;
        }
    }

    private int _iPageSize = 0;

    public int iPageSize
    {
        get
        {
            return _iPageSize;
        }

        set{
            _iPageSize = value;
        }
    }

    private int _iTotalPage = 0;

    public int iTotalPage
    {
        get
        {
            return _iTotalPage;
        }

        set{
            _iTotalPage = value;
        }
    }

    private int _iTotal = 0;

    public int iTotal
    {
        get
        {
            return _iTotal;
        }

        set{
            _iTotal = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // The casts select which Write overload runs: the nested struct goes through the JceStruct
        // overload and the list through the general object overload.
        _os.Write((JceStruct) tCacheInfo, 0);
        _os.Write((object) vList, 1);
        _os.Write(iPageNo, 2);
        _os.Write(iPageSize, 3);
        _os.Write(iTotalPage, 4);
        _os.Write(iTotal, 5);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // The value read for a reference field is cast back to the field's declared type. The
        // existing value is handed in as the fallback for when tag 0 is absent.
        tCacheInfo = (CacheInfo) _is.Read(tCacheInfo, 0, false);
        vList = (List<LiveListInfo>) _is.Read(vList, 1, false);
        iPageNo = _is.Read(iPageNo, 2, false);
        iPageSize = _is.Read(iPageSize, 3, false);
        iTotalPage = _is.Read(iTotalPage, 4, false);
        iTotal = _is.Read(iTotal, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tCacheInfo, "tCacheInfo");
        _ds.Display(this.vList, "vList");
        _ds.Display(this.iPageNo, "iPageNo");
        _ds.Display(this.iPageSize, "iPageSize");
        _ds.Display(this.iTotalPage, "iTotalPage");
        _ds.Display(this.iTotal, "iTotal");
    }
}

/// <summary>
/// Request for one page of the live list. Its defaults ask for page 1 with 120 entries, so a caller
/// that sets only tId gets the first page of up to 120 items.
/// </summary>
public sealed class GetMatchLiveListReq : JceStruct
{
    public GetMatchLiveListReq()
    {
    }


    public UserId tId{
        get;

        set;
    }

    /// <summary>
    /// Page numbers in requests default to 1, while the response counters default to 0 until a
    /// reply is decoded.
    /// </summary>
    private int _iPageNo = 1;

    public int iPageNo
    {
        get
        {
            return _iPageNo;
        }

        set{
            _iPageNo = value;
        }
    }

    private int _iPageSize = 120;

    public int iPageSize
    {
        get
        {
            return _iPageSize;
        }

        set{
            _iPageSize = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // tId goes out first at tag 0 and stays null unless the caller sets it.
        _os.Write((JceStruct) tId, 0);
        _os.Write(iPageNo, 1);
        _os.Write(iPageSize, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        tId = (UserId) _is.Read(tId, 0, false);
        iPageNo = _is.Read(iPageNo, 1, false);
        iPageSize = _is.Read(iPageSize, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.iPageNo, "iPageNo");
        _ds.Display(this.iPageSize, "iPageSize");
    }
}

/// <summary>
/// Same as GetMatchLiveListReq except for an extra iTmpId at tag 1. This moves the page number and
/// page size to tags 2 and 3, so the two request types cannot share an encoding.
/// </summary>
public sealed class GetMatchTmpLiveListReq : JceStruct
{
    public GetMatchTmpLiveListReq()
    {
    }


    public UserId tId{
        get;

        set;
    }

    private int _iTmpId = 0;

    public int iTmpId
    {
        get
        {
            return _iTmpId;
        }

        set{
            _iTmpId = value;
        }
    }

    private int _iPageNo = 1;

    public int iPageNo
    {
        get
        {
            return _iPageNo;
        }

        set{
            _iPageNo = value;
        }
    }

    private int _iPageSize = 120;

    public int iPageSize
    {
        get
        {
            return _iPageSize;
        }

        set{
            _iPageSize = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct) tId, 0);
        // Tag order here must match ReadFrom below: tmp id at 1, page number at 2, page size at 3.
        _os.Write(iTmpId, 1);
        _os.Write(iPageNo, 2);
        _os.Write(iPageSize, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        tId = (UserId) _is.Read(tId, 0, false);
        iTmpId = _is.Read(iTmpId, 1, false);
        iPageNo = _is.Read(iPageNo, 2, false);
        iPageSize = _is.Read(iPageSize, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.iTmpId, "iTmpId");
        _ds.Display(this.iPageNo, "iPageNo");
        _ds.Display(this.iPageSize, "iPageSize");
    }
}

/// <summary>
/// Mirrors GetMatchLiveLisResp with iTmpId inserted at tag 2, so the paging counters sit at tags 3
/// to 6 instead of 2 to 5. Decoding one response type as the other would misplace values; for
/// example, iTmpId at tag 2 would land in iPageNo.
/// </summary>
public sealed class GetMatchTmpLiveListResp : JceStruct
{
    public GetMatchTmpLiveListResp()
    {
    }


    public CacheInfo tCacheInfo{
        get;

        set;
    }

    public List<LiveListInfo> vList{
        get;

        set;
    }

    private int _iTmpId = 0;

    public int iTmpId
    {
        get
        {
            return _iTmpId;
        }

        set{
            _iTmpId = value;
        }
    }

    private int _iPageNo = 0;

    public int iPageNo
    {
        get
        {
            return _iPageNo;
        }

        set{
            _iPageNo = value;
        }
    }

    private int _iPageSize = 0;

    public int iPageSize
    {
        get
        {
            return _iPageSize;
        }

        set{
            _iPageSize = value;
        }
    }

    private int _iTotalPage = 0;

    public int iTotalPage
    {
        get
        {
            return _iTotalPage;
        }

        set{
            _iTotalPage = value;
        }
    }

    private int _iTotal = 0;

    public int iTotal
    {
        get
        {
            return _iTotal;
        }

        set{
            _iTotal = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct) tCacheInfo, 0);
        _os.Write((object) vList, 1);
        _os.Write(iTmpId, 2);
        _os.Write(iPageNo, 3);
        _os.Write(iPageSize, 4);
        _os.Write(iTotalPage, 5);
        _os.Write(iTotal, 6);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Each reference field is cast back to its declared type. Like every read here, it falls
        // back to the current value when its tag is missing.
        tCacheInfo = (CacheInfo) _is.Read(tCacheInfo, 0, false);
        vList = (List<LiveListInfo>) _is.Read(vList, 1, false);
        iTmpId = _is.Read(iTmpId, 2, false);
        iPageNo = _is.Read(iPageNo, 3, false);
        iPageSize = _is.Read(iPageSize, 4, false);
        iTotalPage = _is.Read(iTotalPage, 5, false);
        iTotal = _is.Read(iTotal, 6, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tCacheInfo, "tCacheInfo");
        _ds.Display(this.vList, "vList");
        _ds.Display(this.iTmpId, "iTmpId");
        _ds.Display(this.iPageNo, "iPageNo");
        _ds.Display(this.iPageSize, "iPageSize");
        _ds.Display(this.iTotalPage, "iTotalPage");
        _ds.Display(this.iTotal, "iTotal");
    }
}

/// <summary>
/// Holds three strings at tags 0 to 2: a type, its value and a description of the type. All default
/// to empty rather than null.
/// </summary>
public sealed class ImgRecInfo : JceStruct
{
    public ImgRecInfo()
    {
    }


    private string _sType = "";

    public string sType
    {
        get
        {
            return _sType;
        }

        set{
            _sType = value;
        }
    }

    private string _sValue = "";

    public string sValue
    {
        get
        {
            return _sValue;
        }

        set{
            _sValue = value;
        }
    }

    private string _sTypeDesc = "";

    public string sTypeDesc
    {
        get
        {
            return _sTypeDesc;
        }

        set{
            _sTypeDesc = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sType, 0, true);
        _os.Write(sValue, 1, true);
        _os.Write(sTypeDesc, 2, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Reads follow the same tag order as WriteTo, and any absent tag leaves the matching
        // string unchanged.
        sType = _is.Read(sType, 0, false);
        sValue = _is.Read(sValue, 1, false);
        sTypeDesc = _is.Read(sTypeDesc, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sType, "sType");
        _ds.Display(this.sValue, "sValue");
        _ds.Display(this.sTypeDesc, "sTypeDesc");
    }
}
