  /*
   * Defines two JCE structs. TvGame is a game entry with ids, a name, URLs, three nested
   * GameRelease structs, a game type, creator and modifier strings and a pair of effect times.
   * TvGameReward holds coin limits, reward texts and coupon fields. TvGame carries a TvGameReward
   * at tag 8, so writing or reading a TvGame also runs the nested struct's own WriteTo or ReadFrom
   * through the stream. Both structs number their tags from 0 with no gaps, and in each one
   * WriteTo, ReadFrom and Display visit the fields in the same order. Private fields are declared
   * partly at the top and partly beside their properties, which does not affect the encoding.
   */
  using System;
using System.Text;

namespace GameReleaseCampaign
{
	#region 原JCE命名空间 GameReleaseCampaign

	/// <summary>
	/// Uses tags 0 to 14. A new field needs tag 15 in both WriteTo and ReadFrom and a matching
	/// Display line.
	/// </summary>
	public sealed class TvGame : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Numbers default to 0 and strings to empty. apkInfo, appStoreInfo, complianceElementInfo
		/// and tvGameReward have no initializer and start null.
		/// </summary>
		private Int32 _gameId = 0;
		private Int32 _gid = 0;
		private Int32 _gameType = 0;
		private Int64 _id = 0;
		private Int64 _effectStTime = 0;
		private Int64 _effectEnTime = 0;
		private string _gameName = "";
		public Int32 gameId
		{
			get { return this._gameId; }
			set { this._gameId = value; }
		}
		public string gameName
		{
			get { return this._gameName; }
			set { this._gameName = value; }
		}
		public Int32 gid
		{
			get { return this._gid; }
			set { this._gid = value; }
		}
		private string _actUrlForIos = "";
		public string actUrlForIos
		{
			get { return this._actUrlForIos; }
			set { this._actUrlForIos = value; }
		}
		/// <summary>
		/// apkInfo, appStoreInfo and complianceElementInfo are types from the GameRelease
		/// namespace, written as nested structs at tags 4, 5 and 6.
		/// </summary>
		public GameRelease.ApkInfo apkInfo { get; set; }

		public GameRelease.AppStoreInfo appStoreInfo { get; set; }

		public GameRelease.ComplianceElementInfo complianceElementInfo { get; set; }

		public Int32 gameType
		{
			get { return this._gameType; }
			set { this._gameType = value; }
		}
		/// <summary>
		/// Nested at tag 8; its fields are encoded by TvGameReward.WriteTo further down.
		/// </summary>
		public TvGameReward tvGameReward { get; set; }
        private string _gameDetailUrl = "";
		public string gameDetailUrl
		{
			get { return this._gameDetailUrl; }
			set { this._gameDetailUrl = value; }
		}
		/// <summary>
		/// id is Int64 at tag 10, distinct from gameId (Int32, tag 0) and gid (Int32, tag 2). None
		/// of the three is derived from another here.
		/// </summary>
		public Int64 id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		private string _creator = "";
		public string creator
		{
			get { return this._creator; }
			set { this._creator = value; }
		}
		private string _modifier = "";
		public string modifier
		{
			get { return this._modifier; }
			set { this._modifier = value; }
		}
		/// <summary>
		/// effectStTime and effectEnTime are plain Int64 values at tags 13 and 14, and nothing in
		/// this struct checks their order.
		/// </summary>
		public Int64 effectStTime
		{
			get { return this._effectStTime; }
			set { this._effectStTime = value; }
		}
		public Int64 effectEnTime
		{
			get { return this._effectEnTime; }
			set { this._effectEnTime = value; }
		}


		/// <summary>
		/// Writes tags 0 to 14 in order. The five strings pass the extra true argument, and the
		/// values at tags 4 to 6 and 8 are written as nested structs.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.gameId, 0);
			_os.Write(this.gameName, 1, true);
			_os.Write(this.gid, 2);
			_os.Write(this.actUrlForIos, 3, true);
			_os.Write(this.apkInfo, 4);
			_os.Write(this.appStoreInfo, 5);
			_os.Write(this.complianceElementInfo, 6);
			_os.Write(this.gameType, 7);
			_os.Write(this.tvGameReward, 8);
			_os.Write(this.gameDetailUrl, 9, true);
			_os.Write(this.id, 10);
			_os.Write(this.creator, 11, true);
			_os.Write(this.modifier, 12, true);
			_os.Write(this.effectStTime, 13);
			_os.Write(this.effectEnTime, 14);

		}

		/// <summary>
		/// Each read passes false and the current value, so input that ends before tags 13 and 14
		/// still decodes and leaves both times at 0.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.gameId = _is.Read(this.gameId, 0, false);
			this.gameName = _is.ReadString(this.gameName, 1, false);
			this.gid = _is.Read(this.gid, 2, false);
			this.actUrlForIos = _is.ReadString(this.actUrlForIos, 3, false);
			this.apkInfo = _is.Read(this.apkInfo, 4, false);
			this.appStoreInfo = _is.Read(this.appStoreInfo, 5, false);
			this.complianceElementInfo = _is.Read(this.complianceElementInfo, 6, false);
			this.gameType = _is.Read(this.gameType, 7, false);
			this.tvGameReward = _is.Read(this.tvGameReward, 8, false);
			this.gameDetailUrl = _is.ReadString(this.gameDetailUrl, 9, false);
			this.id = _is.Read(this.id, 10, false);
			this.creator = _is.ReadString(this.creator, 11, false);
			this.modifier = _is.ReadString(this.modifier, 12, false);
			this.effectStTime = _is.Read(this.effectStTime, 13, false);
			this.effectEnTime = _is.Read(this.effectEnTime, 14, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.gameId, "gameId");
			_ds.Display(this.gameName, "gameName");
			_ds.Display(this.gid, "gid");
			_ds.Display(this.actUrlForIos, "actUrlForIos");
			_ds.Display(this.apkInfo, "apkInfo");
			_ds.Display(this.appStoreInfo, "appStoreInfo");
			_ds.Display(this.complianceElementInfo, "complianceElementInfo");
			_ds.Display(this.gameType, "gameType");
			_ds.Display(this.tvGameReward, "tvGameReward");
			_ds.Display(this.gameDetailUrl, "gameDetailUrl");
			_ds.Display(this.id, "id");
			_ds.Display(this.creator, "creator");
			_ds.Display(this.modifier, "modifier");
			_ds.Display(this.effectStTime, "effectStTime");
			_ds.Display(this.effectEnTime, "effectEnTime");

		}
	}

	/// <summary>
	/// Reward settings carried inside TvGame at tag 8, using tags 0 to 12 with no gaps.
	/// </summary>
	public sealed class TvGameReward : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Limits and coupon times are Int64 while gameCouponValue is Int32. The overall, daily and
		/// per-user coin limits are stored independently and are not compared here.
		/// </summary>
		private Int64 _anchorPrizeLimit = 0;
		private Int64 _gameCoinAllLimit = 0;
		private Int64 _gameCoinDayLimit = 0;
		private Int64 _gameCoinUserAllLimit = 0;
		private Int32 _gameCouponValue = 0;
		private Int64 _gameCouponExchangeStartTime = 0;
		private Int64 _gameCouponExchangeEndTime = 0;
		public Int64 anchorPrizeLimit
		{
			get { return this._anchorPrizeLimit; }
			set { this._anchorPrizeLimit = value; }
		}
		private string _gameCoinId = "";
		public string gameCoinId
		{
			get { return this._gameCoinId; }
			set { this._gameCoinId = value; }
		}
		public Int64 gameCoinAllLimit
		{
			get { return this._gameCoinAllLimit; }
			set { this._gameCoinAllLimit = value; }
		}
		public Int64 gameCoinDayLimit
		{
			get { return this._gameCoinDayLimit; }
			set { this._gameCoinDayLimit = value; }
		}
		public Int64 gameCoinUserAllLimit
		{
			get { return this._gameCoinUserAllLimit; }
			set { this._gameCoinUserAllLimit = value; }
		}
		private string _rewardValue = "";
		public string rewardValue
		{
			get { return this._rewardValue; }
			set { this._rewardValue = value; }
		}
		private string _rewardContent = "";
		public string rewardContent
		{
			get { return this._rewardContent; }
			set { this._rewardContent = value; }
		}
		private string _rewardButtonContent = "";
		public string rewardButtonContent
		{
			get { return this._rewardButtonContent; }
			set { this._rewardButtonContent = value; }
		}
		private string _rewardButtonBgImg = "";
		public string rewardButtonBgImg
		{
			get { return this._rewardButtonBgImg; }
			set { this._rewardButtonBgImg = value; }
		}
		private string _gameCoinName = "";
		public string gameCoinName
		{
			get { return this._gameCoinName; }
			set { this._gameCoinName = value; }
		}
		public Int32 gameCouponValue
		{
			get { return this._gameCouponValue; }
			set { this._gameCouponValue = value; }
		}
		/// <summary>
		/// The coupon exchange start and end times at tags 11 and 12 are not checked against each
		/// other in this struct.
		/// </summary>
		public Int64 gameCouponExchangeStartTime
		{
			get { return this._gameCouponExchangeStartTime; }
			set { this._gameCouponExchangeStartTime = value; }
		}
		public Int64 gameCouponExchangeEndTime
		{
			get { return this._gameCouponExchangeEndTime; }
			set { this._gameCouponExchangeEndTime = value; }
		}


		/// <summary>
		/// The six strings at tags 1 and 5 to 9 are written with the extra true argument; the seven
		/// numeric tags are written without it.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.anchorPrizeLimit, 0);
			_os.Write(this.gameCoinId, 1, true);
			_os.Write(this.gameCoinAllLimit, 2);
			_os.Write(this.gameCoinDayLimit, 3);
			_os.Write(this.gameCoinUserAllLimit, 4);
			_os.Write(this.rewardValue, 5, true);
			_os.Write(this.rewardContent, 6, true);
			_os.Write(this.rewardButtonContent, 7, true);
			_os.Write(this.rewardButtonBgImg, 8, true);
			_os.Write(this.gameCoinName, 9, true);
			_os.Write(this.gameCouponValue, 10);
			_os.Write(this.gameCouponExchangeStartTime, 11);
			_os.Write(this.gameCouponExchangeEndTime, 12);

		}

		/// <summary>
		/// Mirrors WriteTo tag for tag, using ReadString for strings and the generic Read for
		/// numbers, each with false and the current value.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.anchorPrizeLimit = _is.Read(this.anchorPrizeLimit, 0, false);
			this.gameCoinId = _is.ReadString(this.gameCoinId, 1, false);
			this.gameCoinAllLimit = _is.Read(this.gameCoinAllLimit, 2, false);
			this.gameCoinDayLimit = _is.Read(this.gameCoinDayLimit, 3, false);
			this.gameCoinUserAllLimit = _is.Read(this.gameCoinUserAllLimit, 4, false);
			this.rewardValue = _is.ReadString(this.rewardValue, 5, false);
			this.rewardContent = _is.ReadString(this.rewardContent, 6, false);
			this.rewardButtonContent = _is.ReadString(this.rewardButtonContent, 7, false);
			this.rewardButtonBgImg = _is.ReadString(this.rewardButtonBgImg, 8, false);
			this.gameCoinName = _is.ReadString(this.gameCoinName, 9, false);
			this.gameCouponValue = _is.Read(this.gameCouponValue, 10, false);
			this.gameCouponExchangeStartTime = _is.Read(this.gameCouponExchangeStartTime, 11, false);
			this.gameCouponExchangeEndTime = _is.Read(this.gameCouponExchangeEndTime, 12, false);

		}

		/// <summary>
		/// Prints fields in tag order under their property names.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.anchorPrizeLimit, "anchorPrizeLimit");
			_ds.Display(this.gameCoinId, "gameCoinId");
			_ds.Display(this.gameCoinAllLimit, "gameCoinAllLimit");
			_ds.Display(this.gameCoinDayLimit, "gameCoinDayLimit");
			_ds.Display(this.gameCoinUserAllLimit, "gameCoinUserAllLimit");
			_ds.Display(this.rewardValue, "rewardValue");
			_ds.Display(this.rewardContent, "rewardContent");
			_ds.Display(this.rewardButtonContent, "rewardButtonContent");
			_ds.Display(this.rewardButtonBgImg, "rewardButtonBgImg");
			_ds.Display(this.gameCoinName, "gameCoinName");
			_ds.Display(this.gameCouponValue, "gameCouponValue");
			_ds.Display(this.gameCouponExchangeStartTime, "gameCouponExchangeStartTime");
			_ds.Display(this.gameCouponExchangeEndTime, "gameCouponExchangeEndTime");

		}
	}

    #endregion

}
