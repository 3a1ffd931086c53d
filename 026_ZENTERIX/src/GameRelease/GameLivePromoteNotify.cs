/*
 * Carries a promoted-game notification in JCE form: the same kind of ids, names, icons, URLs,
 * string lists and int flags as GameLivePromote, plus queryRandomTime and pushType. It lacks
 * isReserve, scheduledPushFlag, pushIntervalMin and pushShowEnter. WriteTo writes the fields in
 * ascending tag order, and ReadFrom reads them back in that order, all optional, so a field whose
 * tag is missing keeps its present value. Display prints each field under its name. Tags 0 to 16
 * and 23 to 27 match GameLivePromote; the rest are numbered differently.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace GameRelease 
{
	public sealed class GameLivePromoteNotify : JceStruct
	{
		private int _promoteId;
		public int promoteId
		{
			get { return _promoteId; }
			set { _promoteId = value; }
		}
		private int _gameId;
		public int gameId
		{
			get { return _gameId; }
			set { _gameId = value; }
		}
		private string _gameIcon = "";
		public string gameIcon
		{
			get { return _gameIcon; }
			set { _gameIcon = value; }
		}
		/// <summary>
		/// tags is a list (tag 5) and tagsStr is a single string (tag 15). Lists have no
		/// initializer and stay null until set or read.
		/// </summary>
		public List<string> tags { get; set; }
		private int _showSec;
		public int showSec
		{
			get { return _showSec; }
			set { _showSec = value; }
		}
		private string _actionTxt = "";
		public string actionTxt
		{
			get { return _actionTxt; }
			set { _actionTxt = value; }
		}
		private int _giftCount;
		public int giftCount
		{
			get { return _giftCount; }
			set { _giftCount = value; }
		}
		private string _viewUrl = "";
		public string viewUrl
		{
			get { return _viewUrl; }
			set { _viewUrl = value; }
		}
		private string _actionUrl = "";
		public string actionUrl
		{
			get { return _actionUrl; }
			set { _actionUrl = value; }
		}
		private int _channelId;
		public int channelId
		{
			get { return _channelId; }
			set { _channelId = value; }
		}
		private string _gameName = "";
		public string gameName
		{
			get { return _gameName; }
			set { _gameName = value; }
		}
		private string _gameBrief = "";
		public string gameBrief
		{
			get { return _gameBrief; }
			set { _gameBrief = value; }
		}
		private string _entranceIcon = "";
		public string entranceIcon
		{
			get { return _entranceIcon; }
			set { _entranceIcon = value; }
		}
		private string _tagsStr = "";
		public string tagsStr
		{
			get { return _tagsStr; }
			set { _tagsStr = value; }
		}
		private int _gameType;
		public int gameType
		{
			get { return _gameType; }
			set { _gameType = value; }
		}
		/// <summary>
		/// gameUrl is tag 17 here, where GameLivePromote uses 19.
		/// </summary>
		private string _gameUrl = "";
		public string gameUrl
		{
			get { return _gameUrl; }
			set { _gameUrl = value; }
		}
		private int _gamePostStatus;
		public int gamePostStatus
		{
			get { return _gamePostStatus; }
			set { _gamePostStatus = value; }
		}
		/// <summary>
		/// queryRandomTime at tag 19 exists only in this type, not in GameLivePromote, which puts
		/// gameUrl on that tag.
		/// </summary>
		private int _queryRandomTime;
		public int queryRandomTime
		{
			get { return _queryRandomTime; }
			set { _queryRandomTime = value; }
		}
		/// <summary>
		/// gameImgs is tag 20 here, against 17 in GameLivePromote.
		/// </summary>
		public List<string> gameImgs { get; set; }
		private string _gameIntro = "";
		public string gameIntro
		{
			get { return _gameIntro; }
			set { _gameIntro = value; }
		}
		private int _actionType;
		public int actionType
		{
			get { return _actionType; }
			set { _actionType = value; }
		}
		private int _iosPromoteSta;
		public int iosPromoteSta
		{
			get { return _iosPromoteSta; }
			set { _iosPromoteSta = value; }
		}
		private int _iosGiftCount;
		public int iosGiftCount
		{
			get { return _iosGiftCount; }
			set { _iosGiftCount = value; }
		}
		private string _authInfo = "";
		public string authInfo
		{
			get { return _authInfo; }
			set { _authInfo = value; }
		}
		/// <summary>
		/// yybGid is the only long in this type. It keeps tag 26, the same as in GameLivePromote.
		/// </summary>
		private long _yybGid;
		public long yybGid
		{
			get { return _yybGid; }
			set { _yybGid = value; }
		}
		private int _iosIeg;
		public int iosIeg
		{
			get { return _iosIeg; }
			set { _iosIeg = value; }
		}
		private string _alertBizKey = "";
		public string alertBizKey
		{
			get { return _alertBizKey; }
			set { _alertBizKey = value; }
		}
		/// <summary>
		/// pushType at tag 29 has no counterpart in GameLivePromote, whose tag 29 is
		/// pushIntervalMin.
		/// </summary>
		private int _pushType;
		public int pushType
		{
			get { return _pushType; }
			set { _pushType = value; }
		}
		public List<string> alertBizKeyList { get; set; }
		private string _cloudGamePcLink = "";
		public string cloudGamePcLink
		{
			get { return _cloudGamePcLink; }
			set { _cloudGamePcLink = value; }
		}
		/// <summary>
		/// apkInfo is a string here, not the ApkInfo struct used by GameHandleAlertInfo.
		/// </summary>
		private string _apkInfo = "";
		public string apkInfo
		{
			get { return _apkInfo; }
			set { _apkInfo = value; }
		}
		private int _isSimulater;
		public int isSimulater
		{
			get { return _isSimulater; }
			set { _isSimulater = value; }
		}
		private string _actName = "";
		public string actName
		{
			get { return _actName; }
			set { _actName = value; }
		}
		private string _actFullName = "";
		public string actFullName
		{
			get { return _actFullName; }
			set { _actFullName = value; }
		}
		private string _jumpUrl = "";
		public string jumpUrl
		{
			get { return _jumpUrl; }
			set { _jumpUrl = value; }
		}
		/// <summary>
		/// Tags run 0, 1, 3, then 5 to 36 with no further gaps. ReadFrom must use the same number
		/// for each field, in the same ascending order.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(promoteId, 0);	
			_os.Write(gameId, 1);	
			_os.Write(gameIcon, 3);	
			_os.Write(tags, 5);	
			_os.Write(showSec, 6);	
			_os.Write(actionTxt, 7);	
			_os.Write(giftCount, 8);	
			_os.Write(viewUrl, 9);	
			_os.Write(actionUrl, 10);	
			_os.Write(channelId, 11);	
			_os.Write(gameName, 12);	
			_os.Write(gameBrief, 13);	
			_os.Write(entranceIcon, 14);	
			_os.Write(tagsStr, 15);	
			_os.Write(gameType, 16);	
			_os.Write(gameUrl, 17);	
			_os.Write(gamePostStatus, 18);	
			_os.Write(queryRandomTime, 19);	
			_os.Write(gameImgs, 20);	
			_os.Write(gameIntro, 21);	
			_os.Write(actionType, 22);	
			_os.Write(iosPromoteSta, 23);	
			_os.Write(iosGiftCount, 24);	
			_os.Write(authInfo, 25);	
			_os.Write(yybGid, 26);	
			_os.Write(iosIeg, 27);	
			_os.Write(alertBizKey, 28);	
			_os.Write(pushType, 29);	
			_os.Write(alertBizKeyList, 30);	
			_os.Write(cloudGamePcLink, 31);	
			_os.Write(apkInfo, 32);	
			_os.Write(isSimulater, 33);	
			_os.Write(actName, 34);	
			_os.Write(actFullName, 35);	
			// jumpUrl at tag 36 is the highest tag here, two below its tag in GameLivePromote.
			_os.Write(jumpUrl, 36);	
		}
		
		/// <summary>
		/// Every read passes false, so a missing tag is not an error. The field gets back the value
		/// passed in: the backing field for scalars and strings, the current property for lists.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.promoteId = _is.Read(_promoteId, 0, false);
			this.gameId = _is.Read(_gameId, 1, false);
			this.gameIcon = _is.Read(_gameIcon, 3, false);
			this.tags = (List<string>) _is.Read(tags, 5, false);
			this.showSec = _is.Read(_showSec, 6, false);
			this.actionTxt = _is.Read(_actionTxt, 7, false);
			this.giftCount = _is.Read(_giftCount, 8, false);
			this.viewUrl = _is.Read(_viewUrl, 9, false);
			this.actionUrl = _is.Read(_actionUrl, 10, false);
			this.channelId = _is.Read(_channelId, 11, false);
			this.gameName = _is.Read(_gameName, 12, false);
			this.gameBrief = _is.Read(_gameBrief, 13, false);
			this.entranceIcon = _is.Read(_entranceIcon, 14, false);
			this.tagsStr = _is.Read(_tagsStr, 15, false);
			this.gameType = _is.Read(_gameType, 16, false);
			this.gameUrl = _is.Read(_gameUrl, 17, false);
			this.gamePostStatus = _is.Read(_gamePostStatus, 18, false);
			this.queryRandomTime = _is.Read(_queryRandomTime, 19, false);
			// List results come back as object and are cast to List<string>.
			this.gameImgs = (List<string>) _is.Read(gameImgs, 20, false);
			this.gameIntro = _is.Read(_gameIntro, 21, false);
			this.actionType = _is.Read(_actionType, 22, false);
			this.iosPromoteSta = _is.Read(_iosPromoteSta, 23, false);
			this.iosGiftCount = _is.Read(_iosGiftCount, 24, false);
			this.authInfo = _is.Read(_authInfo, 25, false);
			// Passing the long backing field selects the long read, so yybGid is not narrowed.
			this.yybGid = _is.Read(_yybGid, 26, false);
			this.iosIeg = _is.Read(_iosIeg, 27, false);
			this.alertBizKey = _is.Read(_alertBizKey, 28, false);
			this.pushType = _is.Read(_pushType, 29, false);
			this.alertBizKeyList = (List<string>) _is.Read(alertBizKeyList, 30, false);
			this.cloudGamePcLink = _is.Read(_cloudGamePcLink, 31, false);
			this.apkInfo = _is.Read(_apkInfo, 32, false);
			this.isSimulater = _is.Read(_isSimulater, 33, false);
			this.actName = _is.Read(_actName, 34, false);
			this.actFullName = _is.Read(_actFullName, 35, false);
			this.jumpUrl = _is.Read(_jumpUrl, 36, false);
		}

		/// <summary>
		/// Output follows tag order and the field names, and it touches no stream, so changes here
		/// leave the wire format alone.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{ 
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.promoteId, "promoteId");
			_ds.Display(this.gameId, "gameId");
			_ds.Display(this.gameIcon, "gameIcon");
			_ds.Display(this.tags, "tags");
			_ds.Display(this.showSec, "showSec");
			_ds.Display(this.actionTxt, "actionTxt");
			_ds.Display(this.giftCount, "giftCount");
			_ds.Display(this.viewUrl, "viewUrl");
			_ds.Display(this.actionUrl, "actionUrl");
			_ds.Display(this.channelId, "channelId");
			_ds.Display(this.gameName, "gameName");
			_ds.Display(this.gameBrief, "gameBrief");
			_ds.Display(this.entranceIcon, "entranceIcon");
			_ds.Display(this.tagsStr, "tagsStr");
			_ds.Display(this.gameType, "gameType");
			_ds.Display(this.gameUrl, "gameUrl");
			_ds.Display(this.gamePostStatus, "gamePostStatus");
			_ds.Display(this.queryRandomTime, "queryRandomTime");
			_ds.Display(this.gameImgs, "gameImgs");
			_ds.Display(this.gameIntro, "gameIntro");
			_ds.Display(this.actionType, "actionType");
			_ds.Display(this.iosPromoteSta, "iosPromoteSta");
			_ds.Display(this.iosGiftCount, "iosGiftCount");
			_ds.Display(this.authInfo, "authInfo");
			_ds.Display(this.yybGid, "yybGid");
			_ds.Display(this.iosIeg, "iosIeg");
			_ds.Display(this.alertBizKey, "alertBizKey");
			_ds.Display(this.pushType, "pushType");
			_ds.Display(this.alertBizKeyList, "alertBizKeyList");
			_ds.Display(this.cloudGamePcLink, "cloudGamePcLink");
			_ds.Display(this.apkInfo, "apkInfo");
			_ds.Display(this.isSimulater, "isSimulater");
			_ds.Display(this.actName, "actName");
			_ds.Display(this.actFullName, "actFullName");
			_ds.Display(this.jumpUrl, "jumpUrl");
		}
	}
}
