/*
 * Response with a status code, a message, a list of PcAllGameInfo entries and a total count under
 * tags 0 to 3.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameBoxRecommendGameListRsp
/// </summary>
public sealed class GetPcGameBoxRecommendGameListRsp : JceStruct
{
    public GetPcGameBoxRecommendGameListRsp()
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

    private List<PcAllGameInfo> _gameList = null;

    public List<PcAllGameInfo> gameList
    {
        get { return _gameList; }
        set { _gameList = value; }
    }

    /// <summary>
    /// Declared long, unlike the int total in GetPcAllGameListRsp; it is stored separately from
    /// gameList and never computed from the list's length.
    /// </summary>
    private long _total = 0L;

    public long total
    {
        get { return _total; }
        set { _total = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        // Casting the list to object selects the general Write overload for tag 2.
        _os.Write((object) this.gameList, 2);
        _os.Write(this.total, 3);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        // The read result comes back as object and is cast to the list type; the current gameList
        // is passed in as the value to keep if tag 2 is missing.
        this.gameList = (List<PcAllGameInfo>) _is.Read(this.gameList, 2, false);
        this.total = _is.Read(this.total, 3, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.gameList, "gameList");
        _ds.Display(this.total, "total");
    }
}

}
