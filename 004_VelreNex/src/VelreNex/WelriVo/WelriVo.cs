/*
 * Defines small message structs that travel as Jce-encoded payloads: each class maps its members
 * to numeric tags, WriteTo emits them in ascending tag order, and ReadFrom restores them from the
 * same tags. A sender and a receiver must agree on every tag number and value type, so a tag must
 * not be renumbered or reused for another type once payloads exist. Every read except one in
 * OpenExtraDiyButton is optional, so the value a field already holds is what survives when its tag
 * is absent. Nested structs such as VodVideoInfo are encoded inside their parents under the
 * parent's tag.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
	/// <summary>
	/// Carries two string lists, a long-keyed string map and an int under tags 0 to 3. The
	/// collections have no initializer, so they stay null until ReadFrom finds their tags or a
	/// caller assigns them.
	/// </summary>
	public class BulletFilterList : JceStruct
	{
		public List<string> vBlockwordList { get; set; }
		public List<string> vEncodeList { get; set; }
		public Dictionary<long, string> vUserInfoList { get; set; }
		public int iType;

		public override void ReadFrom(JceInputStream _is)
		{
			// The current value is passed so Read has a type to decode into and a value to keep
			// when the tag is missing. The cast back is needed because the collection overload
			// returns object.
			this.vBlockwordList = (List<string>)_is.Read(this.vBlockwordList, 0, false);
			this.vEncodeList = (List<string>)_is.Read(this.vEncodeList, 1, false);
			this.vUserInfoList = (Dictionary<long, string>)_is.Read(this.vUserInfoList, 2, false);
			this.iType = _is.Read(this.iType, 3, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The cast to object makes the compiler pick the general object overload of Write for
			// the list, the same route used for ShowVodList's list of structs.
			_os.Write((object)this.vBlockwordList, 0);
			_os.Write((object)this.vEncodeList, 1);
			_os.Write(this.vUserInfoList, 2);
			_os.Write(this.iType, 3);
		}
	}

	/// <summary>
	/// String members start as empty strings rather than null, so a payload that omits tags 1, 2 or
	/// 5 still leaves usable strings after ReadFrom.
	/// </summary>
	public class ChatToUser : JceStruct
	{
		public long lUid { get; set; }
		public string sNick { get; set; } = "";
		public string sAvatar { get; set; } = "";
		public bool bSubscribe { get; set; }
		/// <summary>
		/// Defaults to true, and ReadFrom keeps that default when tag 4 is missing. For example, a
		/// payload carrying only tags 0 to 3 leaves this true, not false.
		/// </summary>
		public bool bReOpenImWin { get; set; } = true;
		public string sJiaoyouOrderId { get; set; } = "";
		public int iJiaoyouOrderState { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sNick = _is.Read(this.sNick, 1, false);
			this.sAvatar = _is.Read(this.sAvatar, 2, false);
			this.bSubscribe = _is.Read(this.bSubscribe, 3, false);
			this.bReOpenImWin = _is.Read(this.bReOpenImWin, 4, false);
			this.sJiaoyouOrderId = _is.Read(this.sJiaoyouOrderId, 5, false);
			this.iJiaoyouOrderState = _is.Read(this.iJiaoyouOrderState, 6, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			// Every string written by these structs passes the extra true argument; a new string
			// member should follow the same call shape to encode like its neighbours.
			_os.Write(this.sNick, 1, true);
			_os.Write(this.sAvatar, 2, true);
			_os.Write(this.bSubscribe, 3);
			_os.Write(this.bReOpenImWin, 4);
			_os.Write(this.sJiaoyouOrderId, 5, true);
			_os.Write(this.iJiaoyouOrderState, 6);
		}
	}

	/// <summary>
	/// Sixteen members occupy tags 0 to 15 with no gaps. The string members have no initializer, so
	/// unlike most structs here they stay null when their tags are absent.
	/// </summary>
	public class EnterToLiveChat : JceStruct
	{
		public bool bEnter { get; set; }
		public bool bAnchor { get; set; }
		public long lPid { get; set; }
		public int iGameId { get; set; }
		public int iSourceType { get; set; }
		public int iLiving { get; set; }
		public string sAvatarUri { get; set; }
		public long lLiveId { get; set; }
		public string sPNick { get; set; }
		public int iRoomId { get; set; }
		public string sStrollSessionid { get; set; }
		public string sGameName { get; set; }
		public string sLiveDesc { get; set; }
		public int iInteractiveTabType { get; set; }
		public Dictionary<string, string> mpServerContext { get; set; }
		public int PcLiveRoomTemplate { get; set; }

		public override void ReadFrom(JceInputStream _is)
        {
            this.bEnter = _is.Read(this.bEnter, 0, false);
            this.bAnchor = _is.Read(this.bAnchor, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.iGameId = _is.Read(this.iGameId, 3, false);
            this.iSourceType = _is.Read(this.iSourceType, 4, false);
            this.iLiving = _is.Read(this.iLiving, 5, false);
            this.sAvatarUri = _is.Read(this.sAvatarUri, 6, false);
            this.lLiveId = _is.Read(this.lLiveId, 7, false);
            this.sPNick = _is.Read(this.sPNick, 8, false);
            this.iRoomId = _is.Read(this.iRoomId, 9, false);
            this.sStrollSessionid = _is.Read(this.sStrollSessionid, 10, false);
            this.sGameName = _is.Read(this.sGameName, 11, false);
            this.sLiveDesc = _is.Read(this.sLiveDesc, 12, false);
            this.iInteractiveTabType = _is.Read(this.iInteractiveTabType, 13, false);
            // The string-to-string map comes back through the collection overload as object and is
            // cast to its concrete type; it stays null if tag 14 is absent and nothing was
            // assigned.
            this.mpServerContext = (Dictionary<string, string>)_is.Read(this.mpServerContext, 14, false);
            this.PcLiveRoomTemplate = _is.Read(this.PcLiveRoomTemplate, 15, false);
        }

        /// <summary>
        /// Tags are written in the same order ReadFrom reads them; both methods must change
        /// together when a member is added.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.bEnter, 0);
			_os.Write(this.bAnchor, 1);
			_os.Write(this.lPid, 2);
			_os.Write(this.iGameId, 3);
			_os.Write(this.iSourceType, 4);
			_os.Write(this.iLiving, 5);
			_os.Write(this.sAvatarUri, 6, true);
			_os.Write(this.lLiveId, 7);
			_os.Write(this.sPNick, 8, true);
			_os.Write(this.iRoomId, 9);
			_os.Write(this.sStrollSessionid, 10, true);
			_os.Write(this.sGameName, 11, true);
			_os.Write(this.sLiveDesc, 12, true);
			_os.Write(this.iInteractiveTabType, 13);
			_os.Write(this.mpServerContext, 14);
			_os.Write(this.PcLiveRoomTemplate, 15);
		}
	}

	/// <summary>
	/// Declaration order does not match the tags: sGuardCornerUrl is declared first but travels as
	/// tag 4, after the four badge and level members at tags 0 to 3.
	/// </summary>
	public class FansInfoNotice : JceStruct
	{
		public string sGuardCornerUrl { get; set; } = "";
		public long CurPid { get; set; }
		public bool OpenFansBadge { get; set; }
		public bool HasFansBadge { get; set; }
		public int GuardLevel { get; set; }

		public override void ReadFrom(JceInputStream ins)
		{
			this.CurPid = ins.Read(this.CurPid, 0, false);
			this.OpenFansBadge = ins.Read(this.OpenFansBadge, 1, false);
			this.HasFansBadge = ins.Read(this.HasFansBadge, 2, false);
			this.GuardLevel = ins.Read(this.GuardLevel, 3, false);
			this.sGuardCornerUrl = ins.Read(this.sGuardCornerUrl, 4, false);
		}

		/// <summary>
		/// Writes CurPid first because it holds tag 0; reordering these calls to follow the
		/// declaration order would put tag 4 ahead of tag 0.
		/// </summary>
		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.CurPid, 0);
			ous.Write(this.OpenFansBadge, 1);
			ous.Write(this.HasFansBadge, 2);
			ous.Write(this.GuardLevel, 3);
			ous.Write(this.sGuardCornerUrl, 4, true);
		}
	}

	/// <summary>
	/// sVodUrl is declared first but is tag 1; lUid holds tag 0. The byte array at tag 3 has no
	/// initializer and stays null when that tag is absent.
	/// </summary>
	public class HistoryVideoInfo : JceStruct
	{
        public string sVodUrl { get; set; } = "";
		public long lUid { get; set; }
		public int iStartTime { get; set; }
		public byte[] hlsBytes { get; set; }
		public string sContext { get; set; } = "";

		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sVodUrl = _is.Read(this.sVodUrl, 1, false);
			this.iStartTime = _is.Read(this.iStartTime, 2, false);
			// The array overload decodes the raw bytes directly, so no cast is needed here, unlike
			// the list and map members elsewhere.
			this.hlsBytes = _is.Read(this.hlsBytes, 3, false);
			this.sContext = _is.Read(this.sContext, 4, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sVodUrl, 1, true);
			_os.Write(this.iStartTime, 2);
			_os.Write(this.hlsBytes, 3);
			_os.Write(this.sContext, 4, true);
		}
	}

	/// <summary>
	/// Holds a single flag under tag 0, false when that tag is absent.
	/// </summary>
	public class ImWndStateNotice : JceStruct
	{
		public bool Visible { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.Visible = _is.Read(this.Visible, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.Visible, 0);
		}
	}

	/// <summary>
	/// Declared without an access modifier, so it is internal and only usable inside this assembly,
	/// like the other unmodified structs below.
	/// </summary>
	class InsufficientBalanceNotice : JceStruct
	{
		public int itemType { get; set; }
		public int itemCount { get; set; }
		public int itemGoldBean { get; set; }
		public string itemPicUrl { get; set; } = "";

		public override void ReadFrom(JceInputStream _is)
		{
			this.itemType = _is.Read(this.itemType, 0, false);
			this.itemCount = _is.Read(this.itemCount, 1, false);
			this.itemGoldBean = _is.Read(this.itemGoldBean, 2, false);
			this.itemPicUrl = _is.Read(this.itemPicUrl, 3, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.itemType, 0);
			_os.Write(this.itemCount, 1);
			_os.Write(this.itemGoldBean, 2);
			_os.Write(this.itemPicUrl, 3, true);
		}
	}

	/// <summary>
	/// The nested map at tag 1 maps ints to string-to-string maps. Two members are plain public
	/// fields that start as empty dictionaries; the two properties start null, so after an empty
	/// payload the fields are empty while the properties are null.
	/// </summary>
	class EmojiCompatibilityDict : JceStruct
	{
		public Dictionary<string, string> oldChineseNameEmoji { get; set; }
		public Dictionary<string, string> allChineseEmojiDict = new Dictionary<string, string>();
		public Dictionary<int, Dictionary<string, string>> intToEscapDict { get; set; }
		public Dictionary<string, string> vBigEmojiV2Dict = new Dictionary<string, string>();

		public override void ReadFrom(JceInputStream _is)
		{
			this.oldChineseNameEmoji = (Dictionary<string, string>)_is.Read(this.oldChineseNameEmoji, 0, false);
			this.intToEscapDict = (Dictionary<int, Dictionary<string, string>>)_is.Read(this.intToEscapDict, 1, false);
			// allChineseEmojiDict is declared second but read as tag 2, after intToEscapDict at
			// tag 1; the read order follows tags, not declarations.
			this.allChineseEmojiDict = (Dictionary<string, string>)_is.Read(this.allChineseEmojiDict, 2, false);
			this.vBigEmojiV2Dict = (Dictionary<string, string>)_is.Read(this.vBigEmojiV2Dict, 3, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.oldChineseNameEmoji, 0);
			_os.Write(this.intToEscapDict, 1);
			_os.Write(this.allChineseEmojiDict, 2);
			_os.Write(this.vBigEmojiV2Dict, 3);
		}
	}

	/// <summary>
	/// Carries bytes as a List of byte rather than an array, so both directions go through the
	/// collection overloads and the result needs a cast.
	/// </summary>
	class EmojiCompatibilityDictData : JceStruct
	{
		public List<byte> vData { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.vData = (List<byte>)_is.Read(this.vData, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vData, 0);
		}
	}

	/// <summary>
	/// Describes a rectangle in ints plus two flags, a window mode and a scale factor under tags 0
	/// to 7.
	/// </summary>
	public class LocationChangedVideoPlayer : JceStruct
	{
		public int iLeft { get; set; }
		public int iTop { get; set; }
		public int iWidth { get; set; }
		public int iHeight { get; set; }
		public bool bVideoPlayerVisible { get; set; }
		public bool bFirstTimePlay { get; set; }
		/// <summary>
		/// The float literal 1f widens exactly to 1.0. ReadFrom keeps this when tag 7 is absent, so
		/// a sender that omits the scale yields a factor of 1 rather than 0.
		/// </summary>
		public double dpiScale { get; set; } = 1f;
		public int iWndMode { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.iLeft = _is.Read(this.iLeft, 0, false);
			this.iTop = _is.Read(this.iTop, 1, false);
			this.iWidth = _is.Read(this.iWidth, 2, false);
			this.iHeight = _is.Read(this.iHeight, 3, false);
			this.bVideoPlayerVisible = _is.Read(this.bVideoPlayerVisible, 4, false);
			this.bFirstTimePlay = _is.Read(this.bFirstTimePlay, 5, false);
			// iWndMode is declared after dpiScale but holds tag 6, so it is read and written
			// before the scale at tag 7.
			this.iWndMode = _is.Read(this.iWndMode, 6, false);
			this.dpiScale = _is.Read(this.dpiScale, 7, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iLeft, 0);
			_os.Write(this.iTop, 1);
			_os.Write(this.iWidth, 2);
			_os.Write(this.iHeight, 3);
			_os.Write(this.bVideoPlayerVisible, 4);
			_os.Write(this.bFirstTimePlay, 5);
			_os.Write(this.iWndMode, 6);
			_os.Write(this.dpiScale, 7);
		}
	}

	/// <summary>
	/// Carries a window handle as an int under tag 1 together with an int id and a string
	/// parameter.
	/// </summary>
	public class OpenExtraDiyButton : JceStruct
	{
		public int iDiyId { get; set; }
		public IntPtr ownerWindow { get; set; }
		public string extParam { get; set; } = "";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iDiyId, 0);
			// The handle is converted to an int before writing; ReadFrom rebuilds the IntPtr from
			// that int.
			_os.Write(this.ownerWindow.ToInt32(), 1);
			_os.Write(this.extParam, 2, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iDiyId = _is.Read(this.iDiyId, 0, false);
			// tmp only supplies the int type for the read. Tag 1 is marked required, the only
			// required read in these structs, so the library treats its absence as an error
			// instead of handing back tmp.
			int tmp = 0;
			this.ownerWindow = new IntPtr(_is.Read(tmp, 1, true));
			this.extParam = _is.Read(this.extParam, 2, false);
		}
	}

	/// <summary>
	/// Holds one long under tag 0, zero when the tag is absent.
	/// </summary>
	public class OpenFansGroup : JceStruct
	{
		public long CurPid { get; set; }

		public override void ReadFrom(JceInputStream ins)
		{
			this.CurPid = ins.Read(this.CurPid, 0, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.CurPid, 0);
		}
	}

	class OpenUserLevelWnd : JceStruct
	{
		/// <summary>
		/// Starts as an empty string, which ReadFrom keeps when tag 0 is missing.
		/// </summary>
		public string clicksource { get; set; } = "";

		public override void ReadFrom(JceInputStream _is)
		{
			this.clicksource = _is.Read(this.clicksource, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.clicksource, 0, true);
		}
	}

	/// <summary>
	/// The long-keyed map starts as an empty dictionary, so a payload without tag 0 leaves an empty
	/// map rather than null.
	/// </summary>
	public class PetResPackage : JceStruct
	{
		public Dictionary<long, string> dictPetIdMd5Map { get; set; } = new Dictionary<long, string>();
		public string sDiyPetBaseUrl { get; set; } = "";

		public override void ReadFrom(JceInputStream _is)
		{
			this.dictPetIdMd5Map = (Dictionary<long, string>)_is.Read(this.dictPetIdMd5Map, 0, false);
			this.sDiyPetBaseUrl = _is.Read(this.sDiyPetBaseUrl, 1, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.dictPetIdMd5Map, 0);
			_os.Write(this.sDiyPetBaseUrl, 1, true);
		}
	}

	/// <summary>
	/// Pairs a context string with one VodVideoInfo nested under tag 1; the nested struct's own
	/// ReadFrom and WriteTo handle its inner tags 0 to 2.
	/// </summary>
	class PlayMatchVod : JceStruct
	{
		public string sContext { get; set; } = "";
		public VodVideoInfo tVodInfo { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.sContext = _is.Read(this.sContext, 0, false);
			// The nested struct comes back as its base type and is cast to VodVideoInfo; tVodInfo
			// has no initializer, so it is null until read or assigned.
			this.tVodInfo = (VodVideoInfo)_is.Read(this.tVodInfo, 1, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sContext, 0, true);
			_os.Write(this.tVodInfo, 1);
		}
	}

	/// <summary>
	/// Holds eight int-keyed maps at tags 0 to 7. Five are properties and three are plain fields,
	/// and all eight start as empty dictionaries, so absent tags leave empty maps.
	/// </summary>
	public class PropExternalResInfoNotice : JceStruct
	{
		public Dictionary<int, string> dicBigGiftPropPackageMd5 { get; set; } = new Dictionary<int, string>();
		public Dictionary<int, string> dicGodBigGiftPropPackageMd5 { get; set; } = new Dictionary<int, string>();
		public Dictionary<int, string> dicPropWorldBannerPackageMd5 { get; set; } = new Dictionary<int, string>();
		public Dictionary<int, string> dicGodPropWorldBannerPackageMd5 { get; set; } = new Dictionary<int, string>();
		public Dictionary<int, string> dicPropTreasureBoxPackageMd5 { get; set; } = new Dictionary<int, string>();
		public Dictionary<int, int> dictTreasureBoxPropertyLevel = new Dictionary<int, int>();
		public Dictionary<int, string> dictPropertyBannerPatternText = new Dictionary<int, string>();
		public Dictionary<int, int> dictUpdatePropertyIds = new Dictionary<int, int>();

		public override void ReadFrom(JceInputStream _is)
		{
			this.dicBigGiftPropPackageMd5 = (Dictionary<int, string>)_is.Read(this.dicBigGiftPropPackageMd5, 0, false);
			this.dicGodBigGiftPropPackageMd5 = (Dictionary<int, string>)_is.Read(this.dicGodBigGiftPropPackageMd5, 1, false);
			this.dicPropWorldBannerPackageMd5 = (Dictionary<int, string>)_is.Read(this.dicPropWorldBannerPackageMd5, 2, false);
			this.dicGodPropWorldBannerPackageMd5 = (Dictionary<int, string>)_is.Read(this.dicGodPropWorldBannerPackageMd5, 3, false);
			this.dicPropTreasureBoxPackageMd5 = (Dictionary<int, string>)_is.Read(this.dicPropTreasureBoxPackageMd5, 4, false);
			this.dictTreasureBoxPropertyLevel = (Dictionary<int, int>)_is.Read(this.dictTreasureBoxPropertyLevel, 5, false);
			this.dictPropertyBannerPatternText = (Dictionary<int, string>)_is.Read(this.dictPropertyBannerPatternText, 6, false);
			this.dictUpdatePropertyIds = (Dictionary<int, int>)_is.Read(this.dictUpdatePropertyIds, 7, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.dicBigGiftPropPackageMd5, 0);
			_os.Write(this.dicGodBigGiftPropPackageMd5, 1);
			_os.Write(this.dicPropWorldBannerPackageMd5, 2);
			_os.Write(this.dicGodPropWorldBannerPackageMd5, 3);
			_os.Write(this.dicPropTreasureBoxPackageMd5, 4);
			_os.Write(this.dictTreasureBoxPropertyLevel, 5);
			_os.Write(this.dictPropertyBannerPatternText, 6);
			_os.Write(this.dictUpdatePropertyIds, 7);
		}
	}

	/// <summary>
	/// The version string sits in a backing field initialized to an empty string; ReadFrom reads
	/// through the property and keeps that value when tag 1 is absent.
	/// </summary>
	public class RedTipUpdateNotice : JceStruct
	{
		public bool bHasUpdate { get; set; }

		private string _sNewVersion = "";
		public string sNewVersion
		{
			get { return _sNewVersion; }
			set { _sNewVersion = value; }
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.bHasUpdate = _is.Read(this.bHasUpdate, 0, false);
			this.sNewVersion = _is.Read(this.sNewVersion, 1, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.bHasUpdate, 0);
			_os.Write(this.sNewVersion, 1, true);
		}
	}

	public class RegLivingGroup : JceStruct
	{
		/// <summary>
		/// A flag at tag 0 and a long at tag 1; both default to false and zero when their tags are
		/// missing.
		/// </summary>
		public bool bRegster { get; set; }
		public long lPid { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.bRegster = _is.Read(this.bRegster, 0, false);
			this.lPid = _is.Read(this.lPid, 1, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.bRegster, 0);
			_os.Write(this.lPid, 1);
		}
	}

	/// <summary>
	/// Ten members occupy tags 0 to 9. SendGiftRsp also has an lReqId member, but there it sits at
	/// tag 0 rather than 7.
	/// </summary>
	public class SendGift : JceStruct
	{
		public long lPid { get; set; }
		public int iPropsId { get; set; }
		public int iCount { get; set; }
		public int iPropsGreenBean { get; set; }
		public string sIconUrl { get; set; } = "";
		/// <summary>
		/// The coordinates travel as doubles under tags 5 and 6 and default to 0 when absent.
		/// </summary>
		public double dX { get; set; }
		public double dY { get; set; }
		public long lReqId { get; set; }
		public string sSourceType { get; set; } = "";
		public long lReceiveGiftUid { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.iPropsId = _is.Read(this.iPropsId, 1, false);
            this.iCount = _is.Read(this.iCount, 2, false);
            this.iPropsGreenBean = _is.Read(this.iPropsGreenBean, 3, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 4, false);
            this.dX = _is.Read(this.dX, 5, false);
            this.dY = _is.Read(this.dY, 6, false);
            this.lReqId = _is.Read(this.lReqId, 7, false);
            this.sSourceType = _is.Read(this.sSourceType, 8, false);
            this.lReceiveGiftUid = _is.Read(this.lReceiveGiftUid, 9, false);
        }

		public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.iPropsId, 1);
            _os.Write(this.iCount, 2);
            _os.Write(this.iPropsGreenBean, 3);
            _os.Write(this.sIconUrl, 4, true);
            _os.Write(this.dX, 5);
            _os.Write(this.dY, 6);
            _os.Write(this.lReqId, 7);
            _os.Write(this.sSourceType, 8, true);
            _os.Write(this.lReceiveGiftUid, 9);
        }
	}

	/// <summary>
	/// Three members at tags 0 to 2; bSuccess reads as false and sMessage as an empty string when
	/// their tags are missing.
	/// </summary>
	public class SendGiftRsp : JceStruct
	{
		public long lReqId { get; set; }
		public bool bSuccess { get; set; }
		public string sMessage { get; set; } = "";

		public override void ReadFrom(JceInputStream _is)
		{
			this.lReqId = _is.Read(this.lReqId, 0, false);
			this.bSuccess = _is.Read(this.bSuccess, 1, false);
			this.sMessage = _is.Read(this.sMessage, 2, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lReqId, 0);
			_os.Write(this.bSuccess, 1);
			_os.Write(this.sMessage, 2, true);
		}
	}

	public class ShowBarrageAgainstWindow : JceStruct
	{
		/// <summary>
		/// Defaults to 1, and ReadFrom keeps that default when tag 0 is absent, so an empty payload
		/// gives a tip type of 1 rather than 0.
		/// </summary>
		public int iTipType { get; set; } = 1;
		public long lUid { get; set; }
		public string sNick { get; set; } = "";
		public string sContent { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.iTipType = _is.Read(this.iTipType, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.sNick = _is.Read(this.sNick, 2, false);
            this.sContent = _is.Read(this.sContent, 3, false);
        }

		public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTipType, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.sNick, 2, true);
            _os.Write(this.sContent, 3, true);
        }
	}

	/// <summary>
	/// Two longs at tags 0 and 1, each zero when its tag is missing.
	/// </summary>
	public class ShowBuyEmoticon : JceStruct
	{
		public long lPid { get; set; }
		public long lPackageId { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.lPid = _is.Read(this.lPid, 0, false);
			this.lPackageId = _is.Read(this.lPackageId, 1, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lPid, 0);
			_os.Write(this.lPackageId, 1);
		}
	}

	/// <summary>
	/// ExtraName is declared before ExtraBoxType but travels as tag 2, after the long at tag 1.
	/// </summary>
	public class ShowExtraBoxNotice : JceStruct
	{
		public bool ShouldShow { get; set; }
		public string ExtraName { get; set; } = "";
		public long ExtraBoxType { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.ShouldShow = _is.Read(this.ShouldShow, 0, false);
			this.ExtraBoxType = _is.Read(this.ExtraBoxType, 1, false);
			this.ExtraName = _is.Read(this.ExtraName, 2, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.ShouldShow, 0);
			_os.Write(this.ExtraBoxType, 1);
			_os.Write(this.ExtraName, 2, true);
		}
	}

	/// <summary>
	/// Unlike OpenExtraDiyButton, this struct carries its window handle as a 64-bit long under tag
	/// 2, and that read is optional.
	/// </summary>
	public class ShowPayVideoWnd : JceStruct
	{
		public bool bClose { get; set; }
		public string sPayUrl { get; set; } = "";
		public IntPtr tParentHandle { get; set; } = IntPtr.Zero;

        public override void ReadFrom(JceInputStream _is)
        {
            this.bClose = _is.Read(this.bClose, 0, false);
            this.sPayUrl = _is.Read(this.sPayUrl, 1, false);
            // tmp is a long so the 64-bit read overload is chosen; if tag 2 is absent the zero
            // template becomes IntPtr.Zero, matching the member's default.
            long tmp = 0L;
            this.tParentHandle = new IntPtr(_is.Read(tmp, 2, false));
        }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.bClose, 0);
			_os.Write(this.sPayUrl, 1, true);
			// Writes the handle as a long, which ReadFrom turns back into an IntPtr from the same
			// tag.
			_os.Write(this.tParentHandle.ToInt64(), 2);
		}
	}

	/// <summary>
	/// Two flags at tags 0 and 1, both false when their tags are absent.
	/// </summary>
	public class ToolWndVisibleChanged : JceStruct
	{
		public bool bOldVisible { get; set; }
		public bool bNewVisible { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.bOldVisible = _is.Read(this.bOldVisible, 0, false);
            this.bNewVisible = _is.Read(this.bNewVisible, 1, false);
        }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.bOldVisible, 0);
			_os.Write(this.bNewVisible, 1);
		}
	}

	/// <summary>
	/// Three members at tags 0 to 2. This struct is nested inside PlayMatchVod and inside the list
	/// of ShowVodList, so changing its tags changes both parents' payloads.
	/// </summary>
	public class VodVideoInfo : JceStruct
	{
		public long lVid { get; set; }
		public string sTitle { get; set; } = "";
		public string sPaymentId { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.lVid = _is.Read(this.lVid, 0, false);
            this.sTitle = _is.Read(this.sTitle, 1, false);
            this.sPaymentId = _is.Read(this.sPaymentId, 2, false);
        }

		public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lVid, 0);
            _os.Write(this.sTitle, 1, true);
            _os.Write(this.sPaymentId, 2, true);
        }
	}

	/// <summary>
	/// Sealed, so no subclass can change its encoding; the list of VodVideoInfo at tag 2 has no
	/// initializer and stays null when that tag is absent.
	/// </summary>
	public sealed class ShowVodList : JceStruct
	{
		public string sTitle { get; set; } = "";
		public string sContext { get; set; } = "";
		public List<VodVideoInfo> vVodVideoInfoList { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.sTitle = _is.Read(this.sTitle, 0, false);
			this.sContext = _is.Read(this.sContext, 1, false);
			this.vVodVideoInfoList = (List<VodVideoInfo>)_is.Read(this.vVodVideoInfoList, 2, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sTitle, 0, true);
			_os.Write(this.sContext, 1, true);
			// The cast to object selects the general Write overload for the list, and each element
			// is encoded through VodVideoInfo's own WriteTo.
			_os.Write((object)this.vVodVideoInfoList, 2);
		}
	}

	/// <summary>
	/// Three members at tags 0 to 2; EnterToLiveChat holds members of the same names under tags 2,
	/// 3 and 4 instead.
	/// </summary>
	public class ShowFeedBack : JceStruct
	{
		public long lPid { get; set; }
		public int iGameId { get; set; }
		public int iSourceType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.iSourceType = _is.Read(this.iSourceType, 2, false);
        }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lPid, 0);
			_os.Write(this.iGameId, 1);
			_os.Write(this.iSourceType, 2);
		}
	}
}
