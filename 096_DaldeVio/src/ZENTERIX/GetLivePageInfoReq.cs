/*
 * Carries a paging request for live listings: page number, page size, a cache id, terminal type
 * and search type under tags 0 to 4. WriteTo and ReadFrom use matching tags and order.
 * GetLivePageInfoRsp also carries an sCacheId string, so a value from a reply can be set here
 * before sending.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 获取翻页信息请求。
///</summary>
public sealed class GetLivePageInfoReq : JceStruct
{
    /// <summary>
    /// 页码
    ///</summary>
    private int _iPageNum = 0;
    public int iPageNum { get => _iPageNum; set => _iPageNum = value; }

    /// <summary>
    /// 分页大小
    ///</summary>
    private int _iPageSize = 0;
    public int iPageSize { get => _iPageSize; set => _iPageSize = value; }

    /// <summary>
    /// Starts as an empty string rather than null, so a request built without setting it still
    /// writes a string value under tag 2.
    /// </summary>
    private string _sCacheId = "";
    public string sCacheId { get => _sCacheId; set => _sCacheId = value; }

    /// <summary>
    /// 终端类型
    ///</summary>
    private int _iTerminalType = 0;
    public int iTerminalType { get => _iTerminalType; set => _iTerminalType = value; }

    /// <summary>
    /// 搜索类型
    ///</summary>
    private int _iKeywordType = 0;
    public int iKeywordType { get => _iKeywordType; set => _iKeywordType = value; }

    /// <summary>
    /// All int fields default to 0. A request built with only iPageSize = 20 still sends iPageNum
    /// 0, iTerminalType 0 and iKeywordType 0.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iPageNum, 0);
        _os.Write(this.iPageSize, 1);
        _os.Write(this.sCacheId, 2, true);
        _os.Write(this.iTerminalType, 3);
        _os.Write(this.iKeywordType, 4);
    }

    /// <summary>
    /// Fields whose tags are missing from the stream stay at their current values, not at zero.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iPageNum = _is.Read(this.iPageNum, 0, false);
        this.iPageSize = _is.Read(this.iPageSize, 1, false);
        this.sCacheId = _is.Read(this.sCacheId, 2, false);
        this.iTerminalType = _is.Read(this.iTerminalType, 3, false);
        this.iKeywordType = _is.Read(this.iKeywordType, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iPageNum, "iPageNum");
        _ds.Display(this.iPageSize, "iPageSize");
        _ds.Display(this.sCacheId, "sCacheId");
        _ds.Display(this.iTerminalType, "iTerminalType");
        _ds.Display(this.iKeywordType, "iKeywordType");
    }
}
