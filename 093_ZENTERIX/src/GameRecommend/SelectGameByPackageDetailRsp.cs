/*
 * Describes one game returned by a package lookup: an int game id at tag 0, adrBundleId at tag 1
 * and actName at tag 2.
 */
namespace GameRecommend
{
	using System.Text;
	using Wup.Jce;

	public sealed class SelectGameByPackageDetailRsp : JceStruct
	{
		/// <summary>
		/// gameId is a 32-bit int here, while PcMainPageHotGameInfo and PcMainPageRankGameInfo
		/// carry gameId as a long, so values copied between them must fit in an int.
		/// </summary>
		private int _gameId = 0;
		public int gameId
		{
			get { return _gameId; }
			set { _gameId = value; }
		}

		private string _adrBundleId = "";
		public string adrBundleId
		{
			get { return _adrBundleId; }
			set { _adrBundleId = value; }
		}

		private string _actName = "";
		public string actName
		{
			get { return _actName; }
			set { _actName = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(gameId, 0);
			_os.Write(adrBundleId, 1, true);
        
			_os.Write(actName, 2, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			gameId = _is.Read(gameId, 0, false);
			adrBundleId = _is.Read(adrBundleId, 1, false);
			actName = _is.Read(actName, 2, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(gameId, "gameId");
			_ds.Display(adrBundleId, "adrBundleId");
			_ds.Display(actName, "actName");

		}
	}
}
