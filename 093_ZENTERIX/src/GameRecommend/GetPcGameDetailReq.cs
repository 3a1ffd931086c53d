/*
 * Request naming one game by a long gameId (tag 1) for a given user (tag 0).
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameDetailReq
/// </summary>
public sealed class GetPcGameDetailReq : JceStruct
{
    public GetPcGameDetailReq()
    {
    }

    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    /// <summary>
    /// Starts at 0, and nothing here checks that a real id was set before WriteTo sends it.
    /// </summary>
    private long _gameId = 0L;

    public long gameId
    {
        get { return _gameId; }
        set { _gameId = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
        _os.Write(this.gameId, 1);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.userId = (ZENTERIX.UserId)_is.Read(this.userId, 0, false);
        this.gameId = _is.Read(this.gameId, 1, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.userId, "userId");
        _ds.Display(this.gameId, "gameId");
    }
}

}
