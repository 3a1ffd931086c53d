/*
 * Carries a moment search request: login identity, keyword, page index, page size, a sort type and
 * a free flag under tags 0 to 5. WriteTo and ReadFrom walk the same tags in the same order, and
 * Display prints each field by name.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

public sealed class GetMomentInfoSearchResultReq : JceStruct
{
    public UserId tId { get; set; }

    /// <summary>
    /// 搜索关键词
    ///</summary>
    private string _sKeyword = "";
    public string sKeyword { get => _sKeyword; set => _sKeyword = value; }

    /// <summary>
    /// 分页_页码
    ///</summary>
    private int _iIndex = 0;
    public int iIndex { get => _iIndex; set => _iIndex = value; }

    /// <summary>
    /// 每页条数
    ///</summary>
    private int _iSize = 0;
    public int iSize { get => _iSize; set => _iSize = value; }

    private int _iSortType = 0;
    public int iSortType { get => _iSortType; set => _iSortType = value; }

    private int _iFreeFlag = 0;
    public int iFreeFlag { get => _iFreeFlag; set => _iFreeFlag = value; }

    /// <summary>
    /// The keyword is a string that defaults to empty, so an unset keyword is still written. The
    /// four ints default to 0 and are always written as well.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.tId, 0);
        _os.Write(this.sKeyword, 1, true);
        _os.Write(this.iIndex, 2);
        _os.Write(this.iSize, 3);
        _os.Write(this.iSortType, 4);
        _os.Write(this.iFreeFlag, 5);
    }

    /// <summary>
    /// Reads are not required. A stream carrying only tags 0 and 1 sets tId and sKeyword, and
    /// leaves iIndex, iSize, iSortType and iFreeFlag at whatever they held, 0 on a new object.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId)_is.Read(this.tId, 0, false);
        this.sKeyword = _is.Read(this.sKeyword, 1, false);
        this.iIndex = _is.Read(this.iIndex, 2, false);
        this.iSize = _is.Read(this.iSize, 3, false);
        this.iSortType = _is.Read(this.iSortType, 4, false);
        this.iFreeFlag = _is.Read(this.iFreeFlag, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.sKeyword, "sKeyword");
        _ds.Display(this.iIndex, "iIndex");
        _ds.Display(this.iSize, "iSize");
        _ds.Display(this.iSortType, "iSortType");
        _ds.Display(this.iFreeFlag, "iFreeFlag");
    }
}
