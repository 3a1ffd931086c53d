/*
 * Response to a game list query: a status code, a message, a list of PcAllGameInfo entries named
 * hotList and an int total, written and read under tags 0 to 3.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcAllGameListRsp
/// </summary>
public sealed class GetPcAllGameListRsp : JceStruct
{
    public GetPcAllGameListRsp()
    {
    }

    private int _code = 0;

    public int code
    {
        get { return _code; }
        set { _code = value; }
    }

    private string _message = "";

    public string message
    {
        get { return _message; }
        set { _message = value; }
    }

    /// <summary>
    /// Null by default; after ReadFrom it is still null if tag 2 was absent and no list had been
    /// assigned before.
    /// </summary>
    private List<PcAllGameInfo> _hotList = null;

    public List<PcAllGameInfo> hotList
    {
        get { return _hotList; }
        set { _hotList = value; }
    }

    /// <summary>
    /// total is its own field and is never derived from hotList.Count in this class, so the two can
    /// differ, for example a page of 20 entries with a total of 500.
    /// </summary>
    private int _total = 0;

    public int total
    {
        get { return _total; }
        set { _total = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        _os.Write((object) this.hotList, 2);
        _os.Write(this.total, 3);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        this.hotList = (List<PcAllGameInfo>) _is.Read(this.hotList, 2, false);
        this.total = _is.Read(this.total, 3, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.hotList, "hotList");
        _ds.Display(this.total, "total");
    }
}

}
