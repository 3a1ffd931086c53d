/*
 * Three strings at tags 0 to 2 and a long at tag 3 are written, read and displayed in that order,
 * each falling back to its initial value when its tag is missing.
 */
using Wup.Jce;
using System.Text;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class Content : JceStruct
{
	public string gameId { get { return _gameId; } set { _gameId = value; } }
	public string gameName { get { return _gameName; } set { _gameName = value; } }
	public string title { get { return _title; } set { _title = value; } }
	/// <summary>
	/// competitionId is a long, so the tag 3 calls resolve to the long overloads of Write and Read.
	/// It stays 0 when the tag is absent.
	/// </summary>
	public long competitionId { get { return _competitionId; } set { _competitionId = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(gameId, 0, true);
	_os.Write(gameName, 1, true);
	_os.Write(title, 2, true);
	_os.Write(competitionId, 3);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	gameId = _is.Read(gameId, 0, false);
	gameName = _is.Read(gameName, 1, false);
	title = _is.Read(title, 2, false);
	competitionId = _is.Read(competitionId, 3, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(gameId, "gameId");
		_ds.Display(gameName, "gameName");
		_ds.Display(title, "title");
		_ds.Display(competitionId, "competitionId");
}
	private string _gameId = "";
	private string _gameName = "";
	private string _title = "";
	private long _competitionId;
}

}
