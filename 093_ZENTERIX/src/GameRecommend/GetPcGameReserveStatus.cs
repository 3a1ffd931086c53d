/*
 * Record for one game with its id, name, package name, logo and an int isReserve, serialized under
 * tags 0 to 4; GetPcGameStatusListRsp carries a list of these records.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameReserveStatus
/// </summary>
public sealed class GetPcGameReserveStatus : JceStruct
{
    public GetPcGameReserveStatus()
    {
    }

    private long _gameId = 0L;

    public long gameId
    {
        get { return _gameId; }
        set { _gameId = value; }
    }

    private string _gameName = "";

    public string gameName
    {
        get { return _gameName; }
        set { _gameName = value; }
    }

    private string _adrPackageName = "";

    public string adrPackageName
    {
        get { return _adrPackageName; }
        set { _adrPackageName = value; }
    }

    private string _logo = "";

    public string logo
    {
        get { return _logo; }
        set { _logo = value; }
    }

    /// <summary>
    /// An int, not a bool; this class neither limits it to 0 and 1 nor interprets it, and ReadFrom
    /// leaves 0 in place when tag 4 is absent.
    /// </summary>
    private int _isReserve = 0;

    public int isReserve
    {
        get { return _isReserve; }
        set { _isReserve = value; }
    }

    /// <summary>
    /// Tags 0 to 4 follow declaration order and match ReadFrom exactly, so adding a field means
    /// taking tag 5 or higher on both sides.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.gameId, 0);
        _os.Write(this.gameName, 1, true);
        _os.Write(this.adrPackageName, 2, true);
        _os.Write(this.logo, 3, true);
        _os.Write(this.isReserve, 4);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.gameId = _is.Read(this.gameId, 0, false);
        this.gameName = _is.Read(this.gameName, 1, false);
        this.adrPackageName = _is.Read(this.adrPackageName, 2, false);
        this.logo = _is.Read(this.logo, 3, false);
        this.isReserve = _is.Read(this.isReserve, 4, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.gameId, "gameId");
        _ds.Display(this.gameName, "gameName");
        _ds.Display(this.adrPackageName, "adrPackageName");
        _ds.Display(this.logo, "logo");
        _ds.Display(this.isReserve, "isReserve");
    }
}

}
