/*
 * Carries player and hero details for a contour, with ids as longs and names as strings, and is
 * written inside Contour at that struct's tag 10. Its own tags 0 to 4 are used identically by
 * WriteTo, ReadFrom and Display.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
/// <summary>
/// proto
/// </summary>
public sealed class ContourInfo : JceStruct
{
    public long playerId
    {
        get { return _playerId;}
        set { _playerId = value;}
    }
    private long _playerId = 0;
    public string playerName
    {
        get { return _playerName;}
        set { _playerName = value;}
    }
    private string _playerName = "";
    public long heroId
    {
        get { return _heroId;}
        set { _heroId = value;}
    }
    private long _heroId = 0;
    public string heroName
    {
        get { return _heroName;}
        set { _heroName = value;}
    }
    private string _heroName = "";
    public string teamName
    {
        get { return _teamName;}
        set { _teamName = value;}
    }
    private string _teamName = "";

    /// <summary>
    /// Tags 0 to 4 are local to this struct; they do not clash with Contour's tags because this
    /// struct is written nested inside one of them.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.playerId, 0);
        _os.Write(this.playerName, 1);
        _os.Write(this.heroId, 2);
        _os.Write(this.heroName, 3);
        _os.Write(this.teamName, 4);
    } 

    /// <summary>
    /// Nothing is required, so a nested block carrying only tag 0 leaves the three names empty and
    /// heroId at 0.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.playerId =  _is.Read(this.playerId, 0, false);
        this.playerName =  _is.Read(this.playerName, 1, false);
        this.heroId =  _is.Read(this.heroId, 2, false);
        this.heroName =  _is.Read(this.heroName, 3, false);
        this.teamName =  _is.Read(this.teamName, 4, false);
    }

		
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer d = new JceDisplayer(_os, _level);
        d.Display(this.playerId, "playerId");
        d.Display(this.playerName, "playerName");
        d.Display(this.heroId, "heroId");
        d.Display(this.heroName, "heroName");
        d.Display(this.teamName, "teamName");
    }
		
}
}
