/*
 * Request message with a user id, a long tag id, paging values (pageNum, pageSize), an order
 * selector and a version, serialized under tags 0 to 5 in declaration order and printed as text by
 * Display in that same order.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcAllGameListReq
/// </summary>
public sealed class GetPcAllGameListReq : JceStruct
{
    public GetPcAllGameListReq()
    {
    }

    /// <summary>
    /// The only reference field; it starts null while every numeric field starts at 0, and those
    /// zeros are what ReadFrom leaves in place when a tag is absent.
    /// </summary>
    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    private long _tagId = 0L;

    public long tagId
    {
        get { return _tagId; }
        set { _tagId = value; }
    }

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

    private int _orderType = 0;

    public int orderType
    {
        get { return _orderType; }
        set { _orderType = value; }
    }

    private int _version = 0;

    public int version
    {
        get { return _version; }
        set { _version = value; }
    }

    /// <summary>
    /// Tag numbers here must stay aligned with ReadFrom: pageSize is tag 3 on both sides, for
    /// example, so swapping two numbers on one side would swap those two values on the other end.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
        _os.Write(this.tagId, 1);
        _os.Write(this.pageNum, 2);
        _os.Write(this.pageSize, 3);
        _os.Write(this.orderType, 4);
        _os.Write(this.version, 5);
    }

     /// <summary>
     /// Each field is optional on read; a missing tag returns the value passed in, which is the
     /// current property value.
     /// </summary>
     public override void ReadFrom(JceInputStream _is)
     {
        this.userId = (ZENTERIX.UserId)_is.Read(this.userId, 0, false);
        this.tagId = _is.Read(this.tagId, 1, false);
        this.pageNum = _is.Read(this.pageNum, 2, false);
        this.pageSize = _is.Read(this.pageSize, 3, false);
        this.orderType = _is.Read(this.orderType, 4, false);
        this.version = _is.Read(this.version, 5, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.userId, "userId");
        _ds.Display(this.tagId, "tagId");
        _ds.Display(this.pageNum, "pageNum");
        _ds.Display(this.pageSize, "pageSize");
        _ds.Display(this.orderType, "orderType");
        _ds.Display(this.version, "version");
    }
}

}
