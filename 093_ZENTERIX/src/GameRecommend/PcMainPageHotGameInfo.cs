/*
 * Describes one hot-game entry for a main page as a Jce struct with twelve fields on tags 0, 1, 3
 * and 7 through 15. WriteTo, ReadFrom and Display all visit the fields in that tag order, and the
 * gaps at tags 2 and 4 to 6 are never written or read.
 */
namespace GameRecommend
{
	using System.Text;
	using System.Collections.Generic;
	using Wup.Jce;

	public sealed class PcMainPageHotGameInfo : JceStruct
	{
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

		private string _mainPicUrl = "";
		public string mainPicUrl
		{
			get { return _mainPicUrl; }
			set { _mainPicUrl = value; }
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

		private string _logo = "";
		public string logo
		{
			get { return _logo; }
			set { _logo = value; }
		}

		private string _apkInfo = "";
		public string apkInfo
		{
			get { return _apkInfo; }
			set { _apkInfo = value; }
		}

        /// <summary>
        /// Has no initializer, so tags stays null until it is set or read from tag 11, while every
        /// string field starts as "".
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
		/// Tag numbers here must equal the ones in ReadFrom. For example, mainPicUrl goes out at
		/// tag 3 and adrPackageName at 7, so a mismatch would pair a value with the wrong property
		/// or miss it.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(gameId, 0);
			_os.Write(gameName, 1, true);
        
			_os.Write(mainPicUrl, 3, true);
        
			_os.Write(adrPackageName, 7, true);
        
			_os.Write(adrVersionName, 8, true);
        
			_os.Write(logo, 9, true);
        
			_os.Write(apkInfo, 10, true);
        
			// The object cast sends the list through the object overload of Write under tag 11.
			_os.Write((object)tags, 11);
        
			_os.Write(actName, 12, true);
        
			_os.Write(isReserve, 13);
			_os.Write(postStatus, 14);
			_os.Write(gameType, 15);
		}

		/// <summary>
		/// Every read is optional (false), so a sender that omits a tag leaves that property at its
		/// current value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
            gameId = _is.Read(gameId, 0, false);
            gameName = _is.Read(gameName, 1, false);
			mainPicUrl = _is.Read(mainPicUrl, 3, false);
			adrPackageName = _is.Read(adrPackageName, 7, false);
			adrVersionName = _is.Read(adrVersionName, 8, false);
			logo = _is.Read(logo, 9, false);
			apkInfo = _is.Read(apkInfo, 10, false);
			tags = (List<string>)_is.Read(tags, 11, false);
			actName = _is.Read(actName, 12, false);
			// isReserve, postStatus and gameType are plain ints, and this struct puts no limits on
			// their values.
			isReserve = _is.Read(isReserve, 13, false);
			postStatus = _is.Read(postStatus, 14, false);
			gameType = _is.Read(gameType, 15, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(gameId, "gameId");
			_ds.Display(gameName, "gameName");
			_ds.Display(mainPicUrl, "mainPicUrl");
			_ds.Display(adrPackageName, "adrPackageName");
			_ds.Display(adrVersionName, "adrVersionName");
			_ds.Display(logo, "logo");
			_ds.Display(apkInfo, "apkInfo");
			_ds.Display(tags, "tags");
			_ds.Display(actName, "actName");
			_ds.Display(isReserve, "isReserve");
			_ds.Display(postStatus, "postStatus");
			_ds.Display(gameType, "gameType");

		}
	}
}
