/*
 * Paging request with a user id (tag 0), a page number (tag 1) and a page size (tag 2), serialized
 * and displayed in that order.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameBoxRecommendGameListReq
/// </summary>
public sealed class GetPcGameBoxRecommendGameListReq : JceStruct
{
    public GetPcGameBoxRecommendGameListReq()
    {
    }

    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    /// <summary>
    /// Both paging values start at 0, and this class neither checks them nor limits their range, so
    /// whatever the caller assigns is sent unchanged.
    /// </summary>
    private int _pageNum = 0;

    public int pageNum
    {
        get { return _pageNum; }
        set { _pageNum = value; }
    }

    private int _pageSize = 0;

    public int pageSize
    {
        get { return _pageSize; }
        set { _pageSize = value; }
    }

    /// <summary>
    /// The tag numbers here match ReadFrom one for one; renumbering either side alone would read
    /// pageNum into pageSize or the reverse.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
        _os.Write(this.pageNum, 1);
        _os.Write(this.pageSize, 2);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.userId = (ZENTERIX.UserId)_is.Read(this.userId, 0, false);
        this.pageNum = _is.Read(this.pageNum, 1, false);
        this.pageSize = _is.Read(this.pageSize, 2, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.userId, "userId");
        _ds.Display(this.pageNum, "pageNum");
        _ds.Display(this.pageSize, "pageSize");
    }
}

}
