/*
 * Response with a status code, a message and a list of PcMainPageHotGameInfo entries named
 * hotList, under tags 0 to 2.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcMainPageHotGameListRsp
/// </summary>
public sealed class GetPcMainPageHotGameListRsp : JceStruct
{
    public GetPcMainPageHotGameListRsp()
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
    /// Null until assigned or decoded; this list holds PcMainPageHotGameInfo, a different element
    /// type from the hotList in GetPcAllGameListRsp.
    /// </summary>
    private List<PcMainPageHotGameInfo> _hotList = null;

    public List<PcMainPageHotGameInfo> hotList
    {
        get { return _hotList; }
        set { _hotList = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        // The object cast picks the general Write overload, and ReadFrom reads tag 2 back into the
        // same list type.
        _os.Write((object) this.hotList, 2);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        this.hotList = (List<PcMainPageHotGameInfo>) _is.Read(this.hotList, 2, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.hotList, "hotList");
    }
}

}
