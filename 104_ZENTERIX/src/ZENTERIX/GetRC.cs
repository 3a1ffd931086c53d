/*
 * Defines tagged binary message structures whose only job is moving data in and out of a Jce
 * stream and printing it. Every class derives from JceStruct and overrides the same three methods:
 * WriteTo emits each field under a fixed numeric tag, ReadFrom reads those same tags back into the
 * properties, and Display prints each field by name through a JceDisplayer. Several structs nest
 * others through typed lists, maps or single fields, so writing or reading an outer struct also
 * runs the nested types' own methods. No state is shared between instances; each object carries
 * only its own field values.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	//PC客户端-轮播图信息数据结构
	public sealed class PcBannerItem : JceStruct
	{
		/// <summary>
		/// String backing fields start as empty strings, not null, so a freshly built instance
		/// already has a non-null value to write and to hand to ReadFrom.
		/// </summary>
		private string _sBannerImage = "";
		//大图地址
		public string sBannerImage { get { return _sBannerImage; } set { _sBannerImage = value; } }

		private string _sBannerSmallImage = "";
		//小图地址
		public string sBannerSmallImage { get { return _sBannerSmallImage; } set { _sBannerSmallImage = value; } }

		private string _sAction = "";
		//文字
		public string sAction { get { return _sAction; } set { _sAction = value; } }

		/// <summary>
		/// Writes the three strings under tags 0, 1 and 2. A reader matches values to fields by
		/// tag, not by position, so ReadFrom must use exactly these numbers.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sBannerImage, 0, true);
			_os.Write(sBannerSmallImage, 1, true);
			_os.Write(sAction, 2, true);
		}

		/// <summary>
		/// Each Read call gets the property's current value and the flag false, and its result is
		/// assigned back to that property. The tags are read in the same ascending order that
		/// WriteTo uses.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			sBannerImage = _is.Read(sBannerImage, 0, false);
			sBannerSmallImage = _is.Read(sBannerSmallImage, 1, false);
			sAction = _is.Read(sAction, 2, false);
		}

		/// <summary>
		/// Prints every field with its name at indent level _level, in the same order as WriteTo,
		/// so a dump lines up with the wire layout.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(sBannerImage, "sBannerImage");
			d.Display(sBannerSmallImage, "sBannerSmallImage");
			d.Display(sAction, "sAction");
		}
	} 

	//热门合集：推荐扩展 收藏功能
	public sealed class PcCollectionModule : JceStruct
	{
		private string _sModuleName = "";
		//模块名字
		public string sModuleName { get { return _sModuleName; } set { _sModuleName = value; } }

		/// <summary>
		/// Carried as an int under tag 1, so the show or hide choice described above is encoded as
		/// a number, not a bool.
		/// </summary>
		private int _iShowMoudle = 0;
		//是否显示该模块  true显示该模块，false不显示
		public int iShowMoudle { get { return _iShowMoudle; } set { _iShowMoudle = value; } }

		//收藏卡片列表
		public List< PcCollectionSlotAdPlaylet> vCollectionList { get; set; }

		/// <summary>
		/// Only the name string gets the extra true argument; the int and the list are written with
		/// just a value and a tag. Each list element is a PcCollectionSlotAdPlaylet that runs its
		/// own WriteTo. vCollectionList has no initializer, so it is null on a new instance until
		/// it is set or read.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sModuleName, 0, true);
			_os.Write(iShowMoudle, 1);
			_os.Write(vCollectionList, 2);
		}

		/// <summary>
		/// Reads tags 0 to 2 back. The list property's current value, null on a fresh object, is
		/// what gets passed to Read for tag 2.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			sModuleName = _is.Read(sModuleName, 0, false);
			iShowMoudle = _is.Read(iShowMoudle, 1, false);
			vCollectionList = _is.Read(vCollectionList, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(sModuleName, "sModuleName");
			d.Display(iShowMoudle, "iShowMoudle");
			d.Display(vCollectionList, "vCollectionList");
		}
	} 

	//单个收藏卡片
	public sealed class PcCollectionSlotAdPlaylet : JceStruct
	{
		private string _slotCode = "";
		//广告编码
		public string slotCode { get { return _slotCode; } set { _slotCode = value; } }

		private int _iAdFlag = 0;
		//广告标识
		public int iAdFlag { get { return _iAdFlag; } set { _iAdFlag = value; } }

		private int _iOperType = 0;
		//操作行为
		public int iOperType { get { return _iOperType; } set { _iOperType = value; } }

		//数据
		public List< byte> vData { get; set; }

		/// <summary>
		/// slotCode goes under tag 0, the two ints under tags 1 and 2, and the byte list vData
		/// under tag 3. Nothing in this class interprets the bytes in vData.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(slotCode, 0, true);
			_os.Write(iAdFlag, 1);
			_os.Write(iOperType, 2);
			_os.Write(vData, 3);
		}

		/// <summary>
		/// Mirrors WriteTo tag for tag. vData starts out null here unless it was assigned
		/// beforehand.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			slotCode = _is.Read(slotCode, 0, false);
			iAdFlag = _is.Read(iAdFlag, 1, false);
			iOperType = _is.Read(iOperType, 2, false);
			vData = _is.Read(vData, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(slotCode, "slotCode");
			d.Display(iAdFlag, "iAdFlag");
			d.Display(iOperType, "iOperType");
			d.Display(vData, "vData");
		}
	} 

	/// <summary>
	/// Tag 1 is never used: iPos is under tag 0, while lId and iGameId are under tags 2 and 3.
	/// Closing the gap would move lId and iGameId to other tags in both WriteTo and ReadFrom, so
	/// data from a peer still using 2 and 3 would no longer reach those fields.
	/// </summary>
	public sealed class PcFocusItemInfo : JceStruct
	{
		private int _iPos = 0;
		//对应资源位上的Id， 运营可控
		public int iPos { get { return _iPos; } set { _iPos = value; } }

		private long _lId = 0;
		//根据type，跳转id, 如房间id，活动id
		public long lId { get { return _lId; } set { _lId = value; } }

		private int _iGameId = 0;
		//GameId
		public int iGameId { get { return _iGameId; } set { _iGameId = value; } }

		/// <summary>
		/// This struct has no string fields, so no call here passes the third argument that the
		/// string writes in other structs use.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iPos, 0);
			_os.Write(lId, 2);
			_os.Write(iGameId, 3);
		}

		/// <summary>
		/// Reads tags 0, 2 and 3, matching WriteTo, which also skips tag 1.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iPos = _is.Read(iPos, 0, false);
			lId = _is.Read(lId, 2, false);
			iGameId = _is.Read(iGameId, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(iPos, "iPos");
			d.Display(lId, "lId");
			d.Display(iGameId, "iGameId");
		}
	} 

	/// <summary>
	/// Holds two int game ids, iGameId under tag 0 and iPcGameId under tag 4. The list of
	/// GameRecommend.GameDetailPc under tag 5 is serialized through that nested type's own methods.
	/// </summary>
	public sealed class PcGameLauncher : JceStruct
	{
		private int _iGameId = 0;
		//64位gameId
		public int iGameId { get { return _iGameId; } set { _iGameId = value; } }

		private string _sLaunchPic = "";
		//拉起图片
		public string sLaunchPic { get { return _sLaunchPic; } set { _sLaunchPic = value; } }

		/// <summary>
		/// Kept as a plain string. Nothing here parses it, so whatever it contains passes through
		/// WriteTo and ReadFrom unchanged.
		/// </summary>
		private string _sApkJson = "";
		//直播基础库游戏下载信息，数组
		public string sApkJson { get { return _sApkJson; } set { _sApkJson = value; } }

		private string _sLandingUrl = "";
		//着陆页url
		public string sLandingUrl { get { return _sLandingUrl; } set { _sLandingUrl = value; } }

		private int _iPcGameId = 0;
		//32位PCgameId
		public int iPcGameId { get { return _iPcGameId; } set { _iPcGameId = value; } }

		//大厅游戏详情
		public List< GameRecommend.GameDetailPc> vPcGameDetail { get; set; }

		/// <summary>
		/// Writes six fields under tags 0 to 5: an int, three strings with the extra true argument,
		/// the second int, and then the detail list.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iGameId, 0);
			_os.Write(sLaunchPic, 1, true);
			_os.Write(sApkJson, 2, true);
			_os.Write(sLandingUrl, 3, true);
			_os.Write(iPcGameId, 4);
			_os.Write(vPcGameDetail, 5);
		}

		/// <summary>
		/// Reads back tags 0 to 5 in order. vPcGameDetail is null before the read unless it was set
		/// beforehand.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iGameId = _is.Read(iGameId, 0, false);
			sLaunchPic = _is.Read(sLaunchPic, 1, false);
			sApkJson = _is.Read(sApkJson, 2, false);
			sLandingUrl = _is.Read(sLandingUrl, 3, false);
			iPcGameId = _is.Read(iPcGameId, 4, false);
			vPcGameDetail = _is.Read(vPcGameDetail, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(iGameId, "iGameId");
			d.Display(sLaunchPic, "sLaunchPic");
			d.Display(sApkJson, "sApkJson");
			d.Display(sLandingUrl, "sLandingUrl");
			d.Display(iPcGameId, "iPcGameId");
			d.Display(vPcGameDetail, "vPcGameDetail");
		}
	} 

	//GetUserBootPageListReq 请求的返回 CHUMAN-30237
	public sealed class PCHomePageBigCard : JceStruct
	{
		/// <summary>
		/// Written first, under tag 0, beside the two card lists. This class never checks it
		/// against which list is filled, so both lists are written whatever its value.
		/// </summary>
		private int _iDataType = 0;
		public int iDataType { get { return _iDataType; } set { _iDataType = value; } }

		//首页大卡片-元宵活动-玩乐商城
		public List< PCHomePagePlayMallBigCard> vPlayMall { get; set; }

		//首页大卡片-元宵活动-直播游戏
		public List< PCHomePageGameBigCard> vGame { get; set; }

		/// <summary>
		/// Tags 0 to 2 hold iDataType, the play-mall card list and the game card list. Each list
		/// element runs its own WriteTo.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iDataType, 0);
			_os.Write(vPlayMall, 1);
			_os.Write(vGame, 2);
		}

		/// <summary>
		/// Mirrors WriteTo. Either list can come back null or empty depending on what the stream
		/// holds for tags 1 and 2.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iDataType = _is.Read(iDataType, 0, false);
			vPlayMall = _is.Read(vPlayMall, 1, false);
			vGame = _is.Read(vGame, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(iDataType, "iDataType");
			d.Display(vPlayMall, "vPlayMall");
			d.Display(vGame, "vGame");
		}
	} 

	//首页焦点运营页面容器  CHUMAN-31640
	public sealed class PcHomePageFocusModuleRes : JceStruct
	{
		private string _sBackGroundUrl = "";
		//焦点背景图片url CHUMAN-31640
		public string sBackGroundUrl { get { return _sBackGroundUrl; } set { _sBackGroundUrl = value; } }

		private string _sBackGroundJumpUrl = "";
		//作为副背景图 跳转URL CHUMAN-33156
		public string sBackGroundJumpUrl { get { return _sBackGroundJumpUrl; } set { _sBackGroundJumpUrl = value; } }

		/// <summary>
		/// Writes the two URLs under tags 0 and 1. Both strings start empty, so an unset instance
		/// still writes two values.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sBackGroundUrl, 0, true);
			_os.Write(sBackGroundJumpUrl, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sBackGroundUrl = _is.Read(sBackGroundUrl, 0, false);
			sBackGroundJumpUrl = _is.Read(sBackGroundJumpUrl, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(sBackGroundUrl, "sBackGroundUrl");
			d.Display(sBackGroundJumpUrl, "sBackGroundJumpUrl");
		}
	} 

	//CHUMAN-30237.PcHomePage首页大卡片-直播游戏
	public sealed class PCHomePageGameBigCard : JceStruct
	{
		//直播游戏信息列表 全部返回
		public List< GameRecommend.PcHomePageHotGameInfo> hotlist { get; set; }

		/// <summary>
		/// Sent on its own under tag 1, not computed from hotlist.Count, so it can differ from the
		/// list length; nothing here keeps the two in step.
		/// </summary>
		private int _total = 0;
		//直播游戏总数
		public int total { get { return _total; } set { _total = value; } }

		//直播游戏广告
		public Dictionary<int, SlotAd> mpPos2Ad { get; set; }

		/// <summary>
		/// hotlist goes under tag 0, total under tag 1, and the map mpPos2Ad, from int keys to
		/// SlotAd values, under tag 2. Each SlotAd serializes itself.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(hotlist, 0);
			_os.Write(total, 1);
			_os.Write(mpPos2Ad, 2);
		}

		/// <summary>
		/// Mirrors WriteTo; hotlist and mpPos2Ad start out null on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			hotlist = _is.Read(hotlist, 0, false);
			total = _is.Read(total, 1, false);
			mpPos2Ad = _is.Read(mpPos2Ad, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(hotlist, "hotlist");
			d.Display(total, "total");
			d.Display(mpPos2Ad, "mpPos2Ad");
		}
	} 

	//开屏数据结构
	public sealed class PcHomePageOpenScreenModuleRes : JceStruct
	{
		private string _sOpenScreenImageUrl = "";
		//开屏静态图片url
		public string sOpenScreenImageUrl { get { return _sOpenScreenImageUrl; } set { _sOpenScreenImageUrl = value; } }

		private string _sOpenScreenVideoUrl = "";
		//开屏视频url
		public string sOpenScreenVideoUrl { get { return _sOpenScreenVideoUrl; } set { _sOpenScreenVideoUrl = value; } }

		private string _sOpenScreenJumpUrl = "";
		//跳转URL
		public string sOpenScreenJumpUrl { get { return _sOpenScreenJumpUrl; } set { _sOpenScreenJumpUrl = value; } }

		/// <summary>
		/// This int and the next two carry counts and durations with no unit fixed in this class;
		/// they travel as bare ints.
		/// </summary>
		private int _iDisplayFrequency = 0;
		//播放次数
		public int iDisplayFrequency { get { return _iDisplayFrequency; } set { _iDisplayFrequency = value; } }

		private int _iDisplayTime = 0;
		//播放总时长
		public int iDisplayTime { get { return _iDisplayTime; } set { _iDisplayTime = value; } }

		private int _iTimeInterval = 0;
		//播放间隔
		public int iTimeInterval { get { return _iTimeInterval; } set { _iTimeInterval = value; } }

		private string _sActivateName = "";
		//活动名称
		public string sActivateName { get { return _sActivateName; } set { _sActivateName = value; } }

		/// <summary>
		/// The start and end times are longs under tags 7 and 8. This class never compares them, so
		/// an end time before the start time is written and read as given.
		/// </summary>
		private long _lStartTime = 0;
		//活动开始时间
		public long lStartTime { get { return _lStartTime; } set { _lStartTime = value; } }

		private long _lEndTime = 0;
		//活动结束时间
		public long lEndTime { get { return _lEndTime; } set { _lEndTime = value; } }

		private long _lId = 0;
		//数据id
		public long lId { get { return _lId; } set { _lId = value; } }

		private string _sFirstFrameCover = "";
		//第一帧图
		public string sFirstFrameCover { get { return _sFirstFrameCover; } set { _sFirstFrameCover = value; } }

		/// <summary>
		/// Writes eleven fields under tags 0 to 10 with no gap; strings carry the extra true
		/// argument, while ints and longs do not. A new field would take tag 11 and be added to
		/// WriteTo, ReadFrom and Display alike.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sOpenScreenImageUrl, 0, true);
			_os.Write(sOpenScreenVideoUrl, 1, true);
			_os.Write(sOpenScreenJumpUrl, 2, true);
			_os.Write(iDisplayFrequency, 3);
			_os.Write(iDisplayTime, 4);
			_os.Write(iTimeInterval, 5);
			_os.Write(sActivateName, 6, true);
			_os.Write(lStartTime, 7);
			_os.Write(lEndTime, 8);
			_os.Write(lId, 9);
			_os.Write(sFirstFrameCover, 10, true);
		}

		/// <summary>
		/// Reads tags 0 to 10 in the same order as WriteTo, each with the required flag false.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			sOpenScreenImageUrl = _is.Read(sOpenScreenImageUrl, 0, false);
			sOpenScreenVideoUrl = _is.Read(sOpenScreenVideoUrl, 1, false);
			sOpenScreenJumpUrl = _is.Read(sOpenScreenJumpUrl, 2, false);
			iDisplayFrequency = _is.Read(iDisplayFrequency, 3, false);
			iDisplayTime = _is.Read(iDisplayTime, 4, false);
			iTimeInterval = _is.Read(iTimeInterval, 5, false);
			sActivateName = _is.Read(sActivateName, 6, false);
			lStartTime = _is.Read(lStartTime, 7, false);
			lEndTime = _is.Read(lEndTime, 8, false);
			lId = _is.Read(lId, 9, false);
			sFirstFrameCover = _is.Read(sFirstFrameCover, 10, false);
		}

		/// <summary>
		/// Displays all eleven fields by name in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(sOpenScreenImageUrl, "sOpenScreenImageUrl");
			d.Display(sOpenScreenVideoUrl, "sOpenScreenVideoUrl");
			d.Display(sOpenScreenJumpUrl, "sOpenScreenJumpUrl");
			d.Display(iDisplayFrequency, "iDisplayFrequency");
			d.Display(iDisplayTime, "iDisplayTime");
			d.Display(iTimeInterval, "iTimeInterval");
			d.Display(sActivateName, "sActivateName");
			d.Display(lStartTime, "lStartTime");
			d.Display(lEndTime, "lEndTime");
			d.Display(lId, "lId");
			d.Display(sFirstFrameCover, "sFirstFrameCover");
		}
	} 

	//CHUMAN-30237.PcHomePage首页大卡片-玩乐商城
	public sealed class PCHomePagePlayMallBigCard : JceStruct
	{
		//推卡区域 CHUMAN-30468
		public List<PlayMallNewHome.PcSellModule> vModuleList { get; set; }

		/// <summary>
		/// The only field, vModuleList, is written under tag 0 as a list of
		/// PlayMallNewHome.PcSellModule.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(vModuleList, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Reads tag 0 into vModuleList, which is null before the read unless it was already
			// set.
			vModuleList = _is.Read(vModuleList, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(vModuleList, "vModuleList");
		}
	} 

	//新版侧边区
	public sealed class PcKingKongEntrance : JceStruct
	{
		private string _sTitle = "";
		//文案-头部
		public string sTitle { get { return _sTitle; } set { _sTitle = value; } }

		private string _sSubTitle = "";
		//文案-尾部
		public string sSubTitle { get { return _sSubTitle; } set { _sSubTitle = value; } }

		private string _sIcon = "";
		//图片地址
		public string sIcon { get { return _sIcon; } set { _sIcon = value; } }

		private int _iGameId = 0;
		//游戏ID
		public int iGameId { get { return _iGameId; } set { _iGameId = value; } }

		private string _sAction = "";
		//动作
		public string sAction { get { return _sAction; } set { _sAction = value; } }

		/// <summary>
		/// An int under tag 5. Nothing in this class relates it to the position of the entry in any
		/// list.
		/// </summary>
		private int _iIndex = 0;
		//索引
		public int iIndex { get { return _iIndex; } set { _iIndex = value; } }

		/// <summary>
		/// Writes the three strings under tags 0 to 2, the game id under tag 3, the action string
		/// under tag 4, and the index under tag 5.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sTitle, 0, true);
			_os.Write(sSubTitle, 1, true);
			_os.Write(sIcon, 2, true);
			_os.Write(iGameId, 3);
			_os.Write(sAction, 4, true);
			_os.Write(iIndex, 5);
		}

		/// <summary>
		/// Reads tags 0 to 5 back in the same order.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			sTitle = _is.Read(sTitle, 0, false);
			sSubTitle = _is.Read(sSubTitle, 1, false);
			sIcon = _is.Read(sIcon, 2, false);
			iGameId = _is.Read(iGameId, 3, false);
			sAction = _is.Read(sAction, 4, false);
			iIndex = _is.Read(iIndex, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(sTitle, "sTitle");
			d.Display(sSubTitle, "sSubTitle");
			d.Display(sIcon, "sIcon");
			d.Display(iGameId, "iGameId");
			d.Display(sAction, "sAction");
			d.Display(iIndex, "iIndex");
		}
	} 

	/// <summary>
	/// Wraps a UserRecItem under tag 0 together with an int type, a byte list and a
	/// string-to-string map. None of the reference-typed properties has an initializer, so each one
	/// is null on a new instance.
	/// </summary>
	public sealed class PcRecItem : JceStruct
	{
		public UserRecItem tItem { get; set; }

		private int _iInteractType = 0;
		public int iInteractType { get { return _iInteractType; } set { _iInteractType = value; } }

		public List< byte> vInteractData { get; set; }

		public Dictionary<string, string> mpContext { get; set; }

		/// <summary>
		/// The nested tItem runs its own WriteTo. The map goes last, under tag 3.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tItem, 0);
			_os.Write(iInteractType, 1);
			_os.Write(vInteractData, 2);
			_os.Write(mpContext, 3);
		}

		/// <summary>
		/// Reads tags 0 to 3. The current, possibly null, value of each property is what gets
		/// passed to Read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			tItem = _is.Read(tItem, 0, false);
			iInteractType = _is.Read(iInteractType, 1, false);
			vInteractData = _is.Read(vInteractData, 2, false);
			mpContext = _is.Read(mpContext, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(tItem, "tItem");
			d.Display(iInteractType, "iInteractType");
			d.Display(vInteractData, "vInteractData");
			d.Display(mpContext, "mpContext");
		}
	} 

	public sealed class PcSectionInfo : JceStruct
	{
		private int _iId = 0;
		//Id
		public int iId { get { return _iId; } set { _iId = value; } }

		private int _iType = 0;
		//类型
		public int iType { get { return _iType; } set { _iType = value; } }

		/// <summary>
		/// The value 0 means no effect; this class only stores the number and never checks it
		/// against the listed values.
		/// </summary>
		private int _iStyle = 0;
		//样式: 0-无特效，1-NEW,3-动图，
		public int iStyle { get { return _iStyle; } set { _iStyle = value; } }

		private string _sName = "";
		//名称
		public string sName { get { return _sName; } set { _sName = value; } }

		private string _sIcon = "";
		//封面
		public string sIcon { get { return _sIcon; } set { _sIcon = value; } }

		private string _sAction = "";
		//扩展字段：动作，用于点击
		public string sAction { get { return _sAction; } set { _sAction = value; } }

		private int _iEffectType = 0;
		//特效类型 ：1闪电背景
		public int iEffectType { get { return _iEffectType; } set { _iEffectType = value; } }

		/// <summary>
		/// Only the comment gives 0 its special meaning; the code stores and writes the value
		/// unchanged and never compares it with lEndTime.
		/// </summary>
		private long _lStartTime = 0;
		//展示开始时间 时间戳 0表示永久
		public long lStartTime { get { return _lStartTime; } set { _lStartTime = value; } }

		private long _lEndTime = 0;
		//展示结束时间 时间戳
		public long lEndTime { get { return _lEndTime; } set { _lEndTime = value; } }

		private int _iGameId = 0;
		//分区id
		public int iGameId { get { return _iGameId; } set { _iGameId = value; } }

		private string _sGameName = "";
		//分区名字
		public string sGameName { get { return _sGameName; } set { _sGameName = value; } }

		/// <summary>
		/// Writes eleven fields under tags 0 to 10: three ints, three strings, the effect type, the
		/// two timestamps, the game id, and finally the game name.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(iType, 1);
			_os.Write(iStyle, 2);
			_os.Write(sName, 3, true);
			_os.Write(sIcon, 4, true);
			_os.Write(sAction, 5, true);
			_os.Write(iEffectType, 6);
			_os.Write(lStartTime, 7);
			_os.Write(lEndTime, 8);
			_os.Write(iGameId, 9);
			_os.Write(sGameName, 10, true);
		}

		/// <summary>
		/// Reads tags 0 to 10 in the order of WriteTo, each with the required flag false.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iId = _is.Read(iId, 0, false);
			iType = _is.Read(iType, 1, false);
			iStyle = _is.Read(iStyle, 2, false);
			sName = _is.Read(sName, 3, false);
			sIcon = _is.Read(sIcon, 4, false);
			sAction = _is.Read(sAction, 5, false);
			iEffectType = _is.Read(iEffectType, 6, false);
			lStartTime = _is.Read(lStartTime, 7, false);
			lEndTime = _is.Read(lEndTime, 8, false);
			iGameId = _is.Read(iGameId, 9, false);
			sGameName = _is.Read(sGameName, 10, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(iId, "iId");
			d.Display(iType, "iType");
			d.Display(iStyle, "iStyle");
			d.Display(sName, "sName");
			d.Display(sIcon, "sIcon");
			d.Display(sAction, "sAction");
			d.Display(iEffectType, "iEffectType");
			d.Display(lStartTime, "lStartTime");
			d.Display(lEndTime, "lEndTime");
			d.Display(iGameId, "iGameId");
			d.Display(sGameName, "sGameName");
		}
	} 

	/// <summary>
	/// Wraps a UserRecListReq under tag 0 and adds a page number under tag 1. iPage starts at 0,
	/// and this class sets no bound on it.
	/// </summary>
	public sealed class PcUserRecListReq : JceStruct
	{
		public UserRecListReq tSubReq { get; set; }

		private int _iPage = 0;
		public int iPage { get { return _iPage; } set { _iPage = value; } }

		/// <summary>
		/// tSubReq runs its own WriteTo under tag 0, and the page int follows under tag 1.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tSubReq, 0);
			_os.Write(iPage, 1);
		}

		/// <summary>
		/// Reads the nested request and then the page, in tag order. tSubReq is null beforehand
		/// unless it was assigned.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			tSubReq = _is.Read(tSubReq, 0, false);
			iPage = _is.Read(iPage, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os, _level);
			d.Display(tSubReq, "tSubReq");
			d.Display(iPage, "iPage");
		}
	} 
} 
