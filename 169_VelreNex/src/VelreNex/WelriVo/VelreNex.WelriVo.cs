/*
 * Defines message types that travel in the JCE tag-based binary format from the Wup.Jce library,
 * each a JceStruct that overrides ReadFrom and WriteTo. In every class both methods visit the same
 * properties in ascending tag order, pairing each property with a fixed numeric tag, so a value
 * written under a tag is read back into the same property. Strings are written with an extra false
 * argument, while numbers, bools, byte arrays, lists and maps take only value and tag. Two
 * messages nest others: JiaoYouSeatListChangeNotice holds JiaoYouSendGiftUserInfo elements and
 * DiyActivityRankInfoRsp holds DiyActivityRankData elements, so those element layouts become part
 * of the outer message.
 */
using System;
using System.Collections.Generic;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Carries twenty-one values under tags 0 to 20 with no gaps; a new field needs tag 21 in both
    /// ReadFrom and WriteTo so that the two methods stay matched.
    /// </summary>
    public class BeginLiving : Wup.Jce.JceStruct
    {
        public bool bEnter { get; set; }
        public int iLiving { get; set; }
        public long lPid { get; set; }
        public string sPNick { get; set; }
        public string sAvatarUri { get; set; }
        public int iRoomId { get; set; }
        public long lAttendeeCount { get; set; }
        public string sLiveDesc { get; set; }
        public int iSourceType { get; set; }
        public int iGameId { get; set; }
        /// <summary>
        /// Raw byte payload under tag 10, moved by the byte-array overloads; nothing here
        /// interprets its contents.
        /// </summary>
        public byte[] bytes { get; set; }
        public string sGameName { get; set; }
        public long lLiveId { get; set; }
        public int iLastLiveTime { get; set; }
        /// <summary>
        /// sPassword, audioRoomAppid, audioRoomRoomId and sContext start as empty strings, while
        /// sPNick, sAvatarUri, sLiveDesc and sGameName have no initializer and are null on a new
        /// instance until assigned or read.
        /// </summary>
        public string sPassword { get; set; } = "";
        public bool bHasHistoryVideo { get; set; }
        public bool openMini { get; set; }
        /// <summary>
        /// A new instance holds 9, so a sender that never assigns iFromType still writes 9 under
        /// tag 17.
        /// </summary>
        public int iFromType { get; set; } = 9;
        public string audioRoomAppid { get; set; } = "";
        public string audioRoomRoomId { get; set; } = "";

        public string sContext { get; set; } = "";

        /// <summary>
        /// Each read passes the property's current value, its tag and false, then assigns the
        /// result back; the property's static type picks which Read overload runs, so changing a
        /// property's type changes how that tag is decoded.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            iLiving = _is.Read(iLiving, 1, false);
            lPid = _is.Read(lPid, 2, false);
            sPNick = _is.Read(sPNick, 3, false);
            sAvatarUri = _is.Read(sAvatarUri, 4, false);
            iRoomId = _is.Read(iRoomId, 5, false);
            lAttendeeCount = _is.Read(lAttendeeCount, 6, false);
            sLiveDesc = _is.Read(sLiveDesc, 7, false);
            iSourceType = _is.Read(iSourceType, 8, false);
            iGameId = _is.Read(iGameId, 9, false);
            bytes = _is.Read(bytes, 10, false);
            sGameName = _is.Read(sGameName, 11, false);
            lLiveId = _is.Read(lLiveId, 12, false);
            iLastLiveTime = _is.Read(iLastLiveTime, 13, false);
            sPassword = _is.Read(sPassword, 14, false);
            bHasHistoryVideo = _is.Read(bHasHistoryVideo, 15, false);
            openMini = _is.Read(openMini, 16, false);
            iFromType = _is.Read(iFromType, 17, false);
            audioRoomAppid = _is.Read(audioRoomAppid, 18, false);
            audioRoomRoomId = _is.Read(audioRoomRoomId, 19, false);
            sContext = _is.Read(sContext, 20, false);
        }

        /// <summary>
        /// Tags here must equal those in ReadFrom: sPassword goes out under 14 and comes back from
        /// 14, and swapping two tags in one method would load each value into the other property.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(iLiving, 1);
            _os.Write(lPid, 2);
            _os.Write(sPNick, 3, false);
            _os.Write(sAvatarUri, 4, false);
            _os.Write(iRoomId, 5);
            _os.Write(lAttendeeCount, 6);
            _os.Write(sLiveDesc, 7, false);
            _os.Write(iSourceType, 8);
            _os.Write(iGameId, 9);
            _os.Write(bytes, 10);
            _os.Write(sGameName, 11, false);
            _os.Write(lLiveId, 12);
            _os.Write(iLastLiveTime, 13);
            _os.Write(sPassword, 14, false);
            _os.Write(bHasHistoryVideo, 15);
            _os.Write(openMini, 16);
            _os.Write(iFromType, 17);
            _os.Write(audioRoomAppid, 18, false);
            _os.Write(audioRoomRoomId, 19, false);
            _os.Write(sContext, 20, false);
        }
    }


    /// <summary>
    /// Two string lists under tags 0 and 1; neither has an initializer, so both are null on a new
    /// instance.
    /// </summary>
    public class BulletFilterList : Wup.Jce.JceStruct
    {
        public List<string> vBlockwordList { get; set; }
        public List<string> vEncodeList { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The explicit cast is needed because this Read overload hands back a wider type; if
            // the returned object is not a List<string> the cast throws InvalidCastException.
            vBlockwordList = (List<string>)_is.Read(vBlockwordList, 0, false);
            vEncodeList = (List<string>)_is.Read(vEncodeList, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vBlockwordList, 0);
            _os.Write(vEncodeList, 1);
        }
    }


    /// <summary>
    /// Seven values under tags 0 to 6, with the string properties starting empty rather than null.
    /// </summary>
    public class ChatToUser : Wup.Jce.JceStruct
    {
        public long lUid { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public bool bSubscribe { get; set; }
        /// <summary>
        /// Starts true, the only bool here with a non-false default, so an unset instance writes
        /// true under tag 4.
        /// </summary>
        public bool bReOpenImWin { get; set; } = true;
        public string sJiaoyouOrderId { get; set; } = "";
        public int iJiaoyouOrderState { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
            bSubscribe = _is.Read(bSubscribe, 3, false);
            bReOpenImWin = _is.Read(bReOpenImWin, 4, false);
            sJiaoyouOrderId = _is.Read(sJiaoyouOrderId, 5, false);
            iJiaoyouOrderState = _is.Read(iJiaoyouOrderState, 6, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, false);
            _os.Write(sAvatar, 2, false);
            _os.Write(bSubscribe, 3);
            _os.Write(bReOpenImWin, 4);
            _os.Write(sJiaoyouOrderId, 5, false);
            _os.Write(iJiaoyouOrderState, 6);
        }
    }


    /// <summary>
    /// Shares several names with BeginLiving but not its layout: lPid is tag 2 in both, while
    /// iGameId is tag 3 here and tag 9 there, so bytes written by one class do not line up with the
    /// other's ReadFrom.
    /// </summary>
    public class EnterToLiveChat : Wup.Jce.JceStruct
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

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            bAnchor = _is.Read(bAnchor, 1, false);
            lPid = _is.Read(lPid, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
            iSourceType = _is.Read(iSourceType, 4, false);
            iLiving = _is.Read(iLiving, 5, false);
            sAvatarUri = _is.Read(sAvatarUri, 6, false);
            lLiveId = _is.Read(lLiveId, 7, false);
            sPNick = _is.Read(sPNick, 8, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(bAnchor, 1);
            _os.Write(lPid, 2);
            _os.Write(iGameId, 3);
            _os.Write(iSourceType, 4);
            _os.Write(iLiving, 5);
            _os.Write(sAvatarUri, 6, false);
            _os.Write(lLiveId, 7);
            _os.Write(sPNick, 8, false);
        }
    }


    /// <summary>
    /// Four values under tags 0 to 3; hlsBytes has no initializer and is null until assigned or
    /// read, whereas sVodUrl starts empty.
    /// </summary>
    public class HistoryVideoInfo : Wup.Jce.JceStruct
    {
        public long lUid { get; set; }
        public string sVodUrl { get; set; } = "";
        public int iStartTime { get; set; }
        public byte[] hlsBytes { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sVodUrl = _is.Read(sVodUrl, 1, false);
            iStartTime = _is.Read(iStartTime, 2, false);
            hlsBytes = _is.Read(hlsBytes, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sVodUrl, 1, false);
            _os.Write(iStartTime, 2);
            _os.Write(hlsBytes, 3);
        }
    }


    /// <summary>
    /// Wraps a single bool under tag 0.
    /// </summary>
    public class ImWndStateNotice : Wup.Jce.JceStruct
    {
        public bool Visible { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Visible = _is.Read(Visible, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Visible, 0);
        }
    }


    /// <summary>
    /// Four values under tags 0 to 3, three ints and a string that starts empty; the class is
    /// internal, so only its own assembly can build or read it directly.
    /// </summary>
    internal class InsufficientBalanceNotice : Wup.Jce.JceStruct
    {
        public int itemType { get; set; }
        public int itemCount { get; set; }
        public int itemGoldBean { get; set; }
        public string itemPicUrl { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            itemType = _is.Read(itemType, 0, false);
            itemCount = _is.Read(itemCount, 1, false);
            itemGoldBean = _is.Read(itemGoldBean, 2, false);
            itemPicUrl = _is.Read(itemPicUrl, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(itemType, 0);
            _os.Write(itemCount, 1);
            _os.Write(itemGoldBean, 2);
            _os.Write(itemPicUrl, 3, false);
        }
    }


    /// <summary>
    /// Five values under tags 0 to 4; this is also the element type of
    /// JiaoYouSeatListChangeNotice.vUserList, so any tag change here alters that list's contents on
    /// the wire as well.
    /// </summary>
    public class JiaoYouSendGiftUserInfo : Wup.Jce.JceStruct
    {
        public bool bIsPresenter { get; set; }
        public string sSeatPos { get; set; } = "";
        public long lUserId { get; set; }
        public string sAvatar { get; set; } = "";
        public string sNick { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bIsPresenter = _is.Read(bIsPresenter, 0, false);
            sSeatPos = _is.Read(sSeatPos, 1, false);
            lUserId = _is.Read(lUserId, 2, false);
            sAvatar = _is.Read(sAvatar, 3, false);
            sNick = _is.Read(sNick, 4, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bIsPresenter, 0);
            _os.Write(sSeatPos, 1, false);
            _os.Write(lUserId, 2);
            _os.Write(sAvatar, 3, false);
            _os.Write(sNick, 4, false);
        }
    }


    /// <summary>
    /// A single int From under tag 0; JiaoYouSeatListChangeNotice also has a From, but under tag 1.
    /// </summary>
    public class PullJiaoYouSeatListNotice : Wup.Jce.JceStruct
    {
        public int From { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(From, 0);
        }
    }


    public class JiaoYouSeatListChangeNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// No initializer, so the list is null on a new instance until assigned or read.
        /// </summary>
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }
        public int From { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The list is read as List<JiaoYouSendGiftUserInfo>; each element's layout is that
            // class's tags 0 to 4, nested inside tag 0 here.
            vUserList = (List<JiaoYouSendGiftUserInfo>)_is.Read(vUserList, 0, false);
            From = _is.Read(From, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vUserList, 0);
            _os.Write(From, 1);
        }
    }


    /// <summary>
    /// Two maps keyed by string, one to string and one to int, under tags 0 and 1; both are null on
    /// a new instance.
    /// </summary>
    public class MemeDictInfo : Wup.Jce.JceStruct
    {
        public Dictionary<string, string> vIdToLocalPath { get; set; }
        public Dictionary<string, int> vIdToPrice { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vIdToLocalPath = (Dictionary<string, string>)_is.Read(vIdToLocalPath, 0, false);
            vIdToPrice = (Dictionary<string, int>)_is.Read(vIdToPrice, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vIdToLocalPath, 0);
            _os.Write(vIdToPrice, 1);
        }
    }


    /// <summary>
    /// Three string-keyed maps under tags 0 to 2, one of them nested two levels deep; the class is
    /// internal.
    /// </summary>
    internal class EmojiCompatibilityDict : Wup.Jce.JceStruct
    {
        public Dictionary<string, string> oldChineseNameEmoji { get; set; }
        /// <summary>
        /// A public field rather than a property, and the only one of the three with an
        /// initializer; its wire tag is 2 even though it is declared second, because tags come from
        /// the ReadFrom and WriteTo calls, not from declaration order.
        /// </summary>
        public Dictionary<string, string> allChineseEmojiDict = new Dictionary<string, string>();
        public Dictionary<int, Dictionary<string, string>> intToEscapDict { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            oldChineseNameEmoji = (Dictionary<string, string>)_is.Read(oldChineseNameEmoji, 0, false);
            // The value at tag 1 is a map from int to a string-to-string map, and the cast must
            // name that full nested type for the assignment to succeed.
            intToEscapDict = (Dictionary<int, Dictionary<string, string>>)_is.Read(intToEscapDict, 1, false);
            // The assignment replaces the initialized empty dictionary with whatever Read returns
            // for tag 2.
            allChineseEmojiDict = (Dictionary<string, string>)_is.Read(allChineseEmojiDict, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(oldChineseNameEmoji, 0);
            _os.Write(intToEscapDict, 1);
            _os.Write(allChineseEmojiDict, 2);
        }
    }


    /// <summary>
    /// WriteTo comes before ReadFrom in this class, which does not matter; the tags 0 and 1 in each
    /// method are what must agree.
    /// </summary>
    public class OpenExtraDiyButton : Wup.Jce.JceStruct
    {
        public int iDiyId { get; set; }
        public IntPtr ownerWindow { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iDiyId, 0);
            // The window handle is narrowed with IntPtr.ToInt32 and sent as a 32-bit int under tag
            // 1; in a 64-bit process ToInt32 throws OverflowException when the handle's value does
            // not fit in an int, for example 4294967296.
            _os.Write(ownerWindow.ToInt32(), 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iDiyId = _is.Read(iDiyId, 0, false);
            // ptr is a zero int whose only role is to select the int overload of Read; tag 1 is
            // read with true as the third argument, unlike every other read here, and the int
            // result is widened back into an IntPtr.
            int ptr = 0;
            ownerWindow = new IntPtr(_is.Read(ptr, 1, true));
        }
    }


    /// <summary>
    /// A map from long ids to strings under tag 0 and a string under tag 1, both initialized so
    /// neither is null on a new instance.
    /// </summary>
    public class PetResPackage : Wup.Jce.JceStruct
    {
        public Dictionary<long, string> dictPetIdMd5Map { get; set; } = new Dictionary<long, string>();
        public string sDiyPetBaseUrl { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reading replaces the initialized map with the returned one after casting it to
            // Dictionary<long, string>.
            dictPetIdMd5Map = (Dictionary<long, string>)_is.Read(dictPetIdMd5Map, 0, false);
            sDiyPetBaseUrl = _is.Read(sDiyPetBaseUrl, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(dictPetIdMd5Map, 0);
            _os.Write(sDiyPetBaseUrl, 1, false);
        }
    }


    public class PlayerWndNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Keeps the handle as a long under tag 0, so no narrowing happens here, unlike
        /// OpenExtraDiyButton, which sends its handle as an int.
        /// </summary>
        public long hwndPlayer { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            hwndPlayer = _is.Read(hwndPlayer, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(hwndPlayer, 0);
        }
    }


    /// <summary>
    /// Five values under tags 0 to 4; sTitle and sUrl are null on a new instance, sContext starts
    /// empty and vVodStreams starts as an empty list.
    /// </summary>
    internal class PlayMatchVod : Wup.Jce.JceStruct
    {
        public string sTitle { get; set; }
        public string sUrl { get; set; }
        public string sContext { get; set; } = "";
        public int iLineIndex { get; set; }
        public List<VodPlayerStreamInfo> vVodStreams { get; set; } = new List<VodPlayerStreamInfo>();

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTitle = _is.Read(sTitle, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
            sContext = _is.Read(sContext, 2, false);
            iLineIndex = _is.Read(iLineIndex, 3, false);
            // The stream list is cast to List<VodPlayerStreamInfo>, so that element type's own
            // layout is nested under tag 4.
            vVodStreams = (List<VodPlayerStreamInfo>)_is.Read(vVodStreams, 4, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTitle, 0, false);
            _os.Write(sUrl, 1, false);
            _os.Write(sContext, 2, false);
            _os.Write(iLineIndex, 3);
            _os.Write(vVodStreams, 4);
        }
    }


    /// <summary>
    /// Eight maps under tags 0 to 7, five declared as properties and three as public fields; all
    /// start empty, and the property-or-field choice has no effect on how they are read or written.
    /// </summary>
    public class PropExternalResInfoNotice : Wup.Jce.JceStruct
    {
        public Dictionary<int, string> dicBigGiftPropPackageMd5 { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, string> dicGodBigGiftPropPackageMd5 { get; set; } = new Dictionary<int, string>();

        public Dictionary<int, string> dicPropWorldBannerPackageMd5 { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, string> dicGodPropWorldBannerPackageMd5 { get; set; } = new Dictionary<int, string>();

        public Dictionary<int, string> dicPropTreasureBoxPackageMd5 { get; set; } = new Dictionary<int, string>();
        /// <summary>
        /// A field, yet serialized exactly like the properties around it, under tag 5 as an
        /// int-to-int map.
        /// </summary>
        public Dictionary<int, int> dictTreasureBoxPropertyLevel = new Dictionary<int, int>();

        public Dictionary<int, string> dictPropertyBannerPatternText = new Dictionary<int, string>();
        /// <summary>
        /// The last tag, 7; a new map added to this message would take tag 8 in both methods.
        /// </summary>
        public Dictionary<int, int> dictUpdatePropertyIds = new Dictionary<int, int>();

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            dicBigGiftPropPackageMd5 = (Dictionary<int, string>)_is.Read(dicBigGiftPropPackageMd5, 0, false);
            dicGodBigGiftPropPackageMd5 = (Dictionary<int, string>)_is.Read(dicGodBigGiftPropPackageMd5, 1, false);
            dicPropWorldBannerPackageMd5 = (Dictionary<int, string>)_is.Read(dicPropWorldBannerPackageMd5, 2, false);
            dicGodPropWorldBannerPackageMd5 = (Dictionary<int, string>)_is.Read(dicGodPropWorldBannerPackageMd5, 3, false);
            dicPropTreasureBoxPackageMd5 = (Dictionary<int, string>)_is.Read(dicPropTreasureBoxPackageMd5, 4, false);
            dictTreasureBoxPropertyLevel = (Dictionary<int, int>)_is.Read(dictTreasureBoxPropertyLevel, 5, false);
            dictPropertyBannerPatternText = (Dictionary<int, string>)_is.Read(dictPropertyBannerPatternText, 6, false);
            dictUpdatePropertyIds = (Dictionary<int, int>)_is.Read(dictUpdatePropertyIds, 7, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(dicBigGiftPropPackageMd5, 0);
            _os.Write(dicGodBigGiftPropPackageMd5, 1);
            _os.Write(dicPropWorldBannerPackageMd5, 2);
            _os.Write(dicGodPropWorldBannerPackageMd5, 3);
            _os.Write(dicPropTreasureBoxPackageMd5, 4);
            _os.Write(dictTreasureBoxPropertyLevel, 5);
            _os.Write(dictPropertyBannerPatternText, 6);
            _os.Write(dictUpdatePropertyIds, 7);
        }
    }


    public class RedTipUpdateNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// bHasUpdate under tag 0 and sNewVersion under tag 1.
        /// </summary>
        public bool bHasUpdate { get; set; }
        /// <summary>
        /// A property with a hand-written backing field; get and set only pass the value through,
        /// so it behaves like an auto-property initialized to an empty string.
        /// </summary>
        public string sNewVersion
        {
            get
            {
                return _sNewVersion;
            }
            set
            {
                _sNewVersion = value;
            }
        }
        /// <summary>
        /// The empty-string initializer means sNewVersion is not null on a new instance before a
        /// read or assignment.
        /// </summary>
        private string _sNewVersion = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bHasUpdate = _is.Read(bHasUpdate, 0, false);
            sNewVersion = _is.Read(sNewVersion, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bHasUpdate, 0);
            _os.Write(sNewVersion, 1, false);
        }
    }


    /// <summary>
    /// A bool under tag 0 and a long under tag 1.
    /// </summary>
    public class RegLivingGroup : Wup.Jce.JceStruct
    {
        public bool bRegster { get; set; }
        public long lPid { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bRegster = _is.Read(bRegster, 0, false);
            // The value read is stored as a long into the long property.
            lPid = _is.Read(lPid, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bRegster, 0);
            _os.Write(lPid, 1);
        }
    }


    /// <summary>
    /// Ten values under tags 0 to 9; dX and dY are doubles under tags 5 and 6, moved by the double
    /// overloads.
    /// </summary>
    public class SendGift : Wup.Jce.JceStruct
    {
        public long lPid { get; set; }
        public int iPropsId { get; set; }
        public int iCount { get; set; }
        public int iPropsGreenBean { get; set; }
        public string sIconUrl { get; set; } = "";
        public double dX { get; set; }
        public double dY { get; set; }
        /// <summary>
        /// SendGiftRsp also carries an lReqId, but under tag 0 rather than 7, so the two messages
        /// do not share a layout.
        /// </summary>
        public long lReqId { get; set; }
        public string sSourceType { get; set; } = "";
        public long lReceiveGiftUid { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iPropsId = _is.Read(iPropsId, 1, false);
            iCount = _is.Read(iCount, 2, false);
            iPropsGreenBean = _is.Read(iPropsGreenBean, 3, false);
            sIconUrl = _is.Read(sIconUrl, 4, false);
            dX = _is.Read(dX, 5, false);
            dY = _is.Read(dY, 6, false);
            lReqId = _is.Read(lReqId, 7, false);
            sSourceType = _is.Read(sSourceType, 8, false);
            lReceiveGiftUid = _is.Read(lReceiveGiftUid, 9, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iPropsId, 1);
            _os.Write(iCount, 2);
            _os.Write(iPropsGreenBean, 3);
            _os.Write(sIconUrl, 4, false);
            _os.Write(dX, 5);
            _os.Write(dY, 6);
            _os.Write(lReqId, 7);
            _os.Write(sSourceType, 8, false);
            _os.Write(lReceiveGiftUid, 9);
        }
    }


    /// <summary>
    /// Three values under tags 0 to 2; the class is internal.
    /// </summary>
    internal class SendGiftRsp : Wup.Jce.JceStruct
    {
        public long lReqId { get; set; }
        public bool bSuccess { get; set; }
        public string sMessage { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lReqId = _is.Read(lReqId, 0, false);
            bSuccess = _is.Read(bSuccess, 1, false);
            sMessage = _is.Read(sMessage, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lReqId, 0);
            _os.Write(bSuccess, 1);
            _os.Write(sMessage, 2, false);
        }
    }


    public class ShowBarrageAgainstWindow : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts at 1, so an unset instance writes 1 under tag 0.
        /// </summary>
        public int iTipType { get; set; } = 1;
        public long lUid { get; set; }
        public string sNick { get; set; } = "";
        public string sContent { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iTipType = _is.Read(iTipType, 0, false);
            lUid = _is.Read(lUid, 1, false);
            sNick = _is.Read(sNick, 2, false);
            sContent = _is.Read(sContent, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iTipType, 0);
            _os.Write(lUid, 1);
            _os.Write(sNick, 2, false);
            _os.Write(sContent, 3, false);
        }
    }


    /// <summary>
    /// Two longs under tags 0 and 1.
    /// </summary>
    public class ShowBuyMeme : Wup.Jce.JceStruct
    {
        public long lPid { get; set; }
        public long lPackageId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lPackageId = _is.Read(lPackageId, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lPackageId, 1);
        }
    }


    /// <summary>
    /// A bool under tag 0 and a long under tag 1.
    /// </summary>
    public class ShowExtraBoxNotice : Wup.Jce.JceStruct
    {
        public bool ShouldShow { get; set; }
        public long ExtraBoxType { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            ShouldShow = _is.Read(ShouldShow, 0, false);
            ExtraBoxType = _is.Read(ExtraBoxType, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ShouldShow, 0);
            _os.Write(ExtraBoxType, 1);
        }
    }

    /// <summary>
    /// Four longs under tags 0 to 3 and an int under tag 4; the class is internal.
    /// </summary>
    internal class GetDIYActivityRankIdInfoReq : Wup.Jce.JceStruct
    {
        public long lPid { get; set; }

        public long lTid { get; set; }

        public long lSid { get; set; }

        public long lRoomId { get; set; }

        public int iGameId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lRoomId = _is.Read(lRoomId, 3, false);
            iGameId = _is.Read(iGameId, 4, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lRoomId, 3);
            _os.Write(iGameId, 4);
        }
    }

    /// <summary>
    /// Six values under tags 0 to 5; this is also the element type of
    /// DiyActivityRankInfoRsp.vActivityRankList.
    /// </summary>
    public class DiyActivityRankData : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Despite the prefix this is a long, so it is read and written with the long overloads
        /// under tag 0; changing it to int would change which overload runs for that tag.
        /// </summary>
        public long iRankId { get; set; }
        public string sEnterIcon { get; set; } = "";
        public string sEnterName { get; set; } = "";
        public int iWeight { get; set; }
        public int iBtnClickJump { get; set; }
        public string sJumpBrowserUrl { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRankId = _is.Read(iRankId, 0, false);
            sEnterIcon = _is.Read(sEnterIcon, 1, false);
            sEnterName = _is.Read(sEnterName, 2, false);
            iWeight = _is.Read(iWeight, 3, false);
            iBtnClickJump = _is.Read(iBtnClickJump, 4, false);
            sJumpBrowserUrl = _is.Read(sJumpBrowserUrl, 5, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRankId, 0);
            _os.Write(sEnterIcon, 1, false);
            _os.Write(sEnterName, 2, false);
            _os.Write(iWeight, 3);
            _os.Write(iBtnClickJump, 4);
            _os.Write(sJumpBrowserUrl, 5, false);
        }
    }

    public class DiyActivityRankInfoRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// No initializer, so the list is null on a new instance until assigned or read.
        /// </summary>
        public List<DiyActivityRankData> vActivityRankList { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each element uses DiyActivityRankData's tags 0 to 5, nested inside tag 0 of this
            // message.
            vActivityRankList = (List<DiyActivityRankData>)_is.Read(vActivityRankList, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vActivityRankList, 0);
        }
    }
}
