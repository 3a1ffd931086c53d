/*
 * Describes one ranked-game entry as a Jce struct with thirteen fields on tags 0 to 2 and 7 to 16,
 * leaving tags 3 to 6 unused. Its fields overlap PcMainPageHotGameInfo, but the shared names sit
 * on different tags: logo is at 1 here and 9 there, and gameName is at 2 here and 1 there. The two
 * structs' encodings are therefore not interchangeable.
 */
namespace GameRecommend
{
	using System.Text;
	using System.Collections.Generic;
	using Wup.Jce;

	public sealed class PcMainPageRankGameInfo : JceStruct
	{
		private long _gameId = 0L;
		public long gameId
		{
			get { return _gameId; }
			set { _gameId = value; }
		}

		private string _logo = "";
		public string logo
		{
			get { return _logo; }
			set { _logo = value; }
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

		private string _adrVersionName = "";
		public string adrVersionName
		{
			get { return _adrVersionName; }
			set { _adrVersionName = value; }
		}

		private string _apkInfo = "";
		public string apkInfo
		{
			get { return _apkInfo; }
			set { _apkInfo = value; }
		}

		private string _gameIntro = "";
		public string gameIntro
		{
			get { return _gameIntro; }
			set { _gameIntro = value; }
		}

		private string _jumpUrl = "";
		public string jumpUrl
		{
			get { return _jumpUrl; }
			set { _jumpUrl = value; }
		}

        /// <summary>
        /// Starts null, unlike the string fields, which start as "".
        /// </summary>
        public List<string> tags { get; set; }

		private string _actName = "";
		public string actName
		{
			get { return _actName; }
			set { _actName = value; }
		}

		private int _isReserve = 0;
		public int isReserve
		{
			get { return _isReserve; }
			set { _isReserve = value; }
		}

		private int _postStatus = 0;
		public int postStatus
		{
			get { return _postStatus; }
			set { _postStatus = value; }
		}

		private int _gameType = 0;
		public int gameType
		{
			get { return _gameType; }
			set { _gameType = value; }
		}

		/// <summary>
		/// The order and tag numbers here are the contract that ReadFrom mirrors; tags run 0, 1, 2
		/// and then jump to 7 because 3 to 6 are not part of this struct.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(gameId, 0);
			_os.Write(logo, 1, true);
        
			_os.Write(gameName, 2, true);
        
			_os.Write(adrPackageName, 7, true);
        
			_os.Write(adrVersionName, 8, true);
        
			_os.Write(apkInfo, 9, true);
        
			_os.Write(gameIntro, 10, true);
        
			_os.Write(jumpUrl, 11, true);
        
			// Cast to object so the list goes through the object overload of Write, at tag 12.
			_os.Write((object)tags, 12);
        
			_os.Write(actName, 13, true);
        
			_os.Write(isReserve, 14);
			_os.Write(postStatus, 15);
			_os.Write(gameType, 16);
		}

		/// <summary>
		/// All reads are optional, so absent tags keep each property's current value; on a fresh
		/// instance that means 0, "" or, for tags, null.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
            gameId = _is.Read(gameId, 0, false);
			logo = _is.Read(logo, 1, false);
			gameName = _is.Read(gameName, 2, false);
			adrPackageName = _is.Read(adrPackageName, 7, false);
			adrVersionName = _is.Read(adrVersionName, 8, false);
			apkInfo = _is.Read(apkInfo, 9, false);
			gameIntro = _is.Read(gameIntro, 10, false);
			jumpUrl = _is.Read(jumpUrl, 11, false);
			tags = (List<string>)_is.Read(tags, 12, false);
			actName = _is.Read(actName, 13, false);
			isReserve = _is.Read(isReserve, 14, false);
			postStatus = _is.Read(postStatus, 15, false);
			// gameType sits at tag 16 here but at 15 in PcMainPageHotGameInfo, because this struct
			// has one more field in the run that starts at tag 7.
			gameType = _is.Read(gameType, 16, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(gameId, "gameId");
			_ds.Display(logo, "logo");
			_ds.Display(gameName, "gameName");
			_ds.Display(adrPackageName, "adrPackageName");
			_ds.Display(adrVersionName, "adrVersionName");
			_ds.Display(apkInfo, "apkInfo");
			_ds.Display(gameIntro, "gameIntro");
			_ds.Display(jumpUrl, "jumpUrl");
			_ds.Display(tags, "tags");
			_ds.Display(actName, "actName");
			_ds.Display(isReserve, "isReserve");
			_ds.Display(postStatus, "postStatus");
			_ds.Display(gameType, "gameType");

		}
	}
}
