/*
 * Defines the Jce message structs for room UI state, from single-value notices up to the
 * room-entry record with twenty-five fields. Every struct pairs a ReadFrom and a WriteTo over the
 * same tags, reading each tag as optional and passing the property's current value as the
 * fallback. Maps and lists come back from the stream as object and are cast to their declared
 * types. ExtraDiyButtonsUpdate nests ExtraDiyButtonsItem structs inside its list, so each item is
 * serialized by its own tag layout.
 */
using System.Collections.Generic;
using System.Text;
using VelreNex;
using Wup.Jce;
using Newtonsoft.Json;
using System.IO.MemoryMappedFiles;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace VelreNex.WelriVo
{
    public class AdPanelTopReserve : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // The height is a plain int at tag 0 with no range check, so zero or negative values
            // pass through unchanged.
            iHeight = _is.Read(iHeight, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iHeight, 0);
        }

        public int iHeight { get; set; }
    }

    public class BeginPropsList : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // BeginPropsList has no initializers on its strings, so absent tags 1 and 2 leave
            // sPropName and sPropUrl null.
            iPropId = _is.Read(iPropId, 0, false);
            sPropName = _is.Read(sPropName, 1, false);
            sPropUrl = _is.Read(sPropUrl, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPropId, 0);
            _os.Write(sPropName, 1, true);
            _os.Write(sPropUrl, 2, true);
        }

        public int iPropId { get; set; }

        public string sPropName { get; set; }

        public string sPropUrl { get; set; }
    }

    public class BulletColorReq : JceStruct
    {
        /// <summary>
        /// BulletColorReq has no fields, and its empty methods read and write nothing. The colour
        /// itself comes back as an int at tag 0 in BulletColorRsp.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {

        }

        public override void WriteTo(JceOutputStream _os)
        {

        }
    }

    public class BulletColorRsp : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iColor = _is.Read(iColor, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iColor, 0);
        }

        public int iColor { get; set; }
    }

    public class ChangeVideoType : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // iVideoType is an int at tag 0 with no check on its value.
            iVideoType = _is.Read(iVideoType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVideoType, 0);
        }

        public int iVideoType { get; set; }
    }

    public class ChatGMSendGift : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // Gift id and gift type sit under tags 0 and 1 in both methods.
            iGiftID = _is.Read(iGiftID, 0, false);
            iGiftType = _is.Read(iGiftType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGiftID, 0);
            _os.Write(iGiftType, 1);
        }

        public int iGiftID { get; set; }

        public int iGiftType { get; set; }
    }

    public class ChatToUserById : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // lUid is a long, so a 64-bit id survives a round trip without truncation.
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }

        public long lUid { get; set; }
    }

    public class ChatVisibleMsg : JceStruct
    {
        /// <summary>
        /// This struct names its streams ins and ous instead of _is and _os. The layout is still a
        /// single bool at tag 0.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            ChatVisible = ins.Read(ChatVisible, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(ChatVisible, 0);
        }

        public bool ChatVisible { get; set; }
    }

    public class CloseRecharge : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // iCloseFrom is stored under tag 1 in both methods, and tag 0 is unused. If a peer
            // writes the value under tag 0, it is not read, and iCloseFrom keeps its current
            // value.
            iCloseFrom = _is.Read(iCloseFrom, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCloseFrom, 1);
        }

        public int iCloseFrom { get; set; }
    }

    public class CommonOpenH5Url : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // Eight tags are read, 0 to 7: two strings, three flags, height, width, and a final
            // flag. sUrl and sId have no initializer, so they stay null when their tags are
            // absent.
            sUrl = _is.Read(sUrl, 0, false);
            sId = _is.Read(sId, 1, false);
            bGlobal = _is.Read(bGlobal, 2, false);
            bOpen = _is.Read(bOpen, 3, false);
            bReOpen = _is.Read(bReOpen, 4, false);
            iHeight = _is.Read(iHeight, 5, false);
            iWidth = _is.Read(iWidth, 6, false);
            bUseToken = _is.Read(bUseToken, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, true);
            _os.Write(sId, 1, true);
            _os.Write(bGlobal, 2);
            _os.Write(bOpen, 3);
            _os.Write(bReOpen, 4);
            // Height is tag 5 and width is tag 6 in both methods, and a peer must use the same
            // pairing.
            _os.Write(iHeight, 5);
            _os.Write(iWidth, 6);
            _os.Write(bUseToken, 7);
        }

        public string sUrl { get; set; }

        public string sId { get; set; }

        public bool bGlobal { get; set; }

        public bool bOpen { get; set; }

        public bool bReOpen { get; set; }

        public int iHeight { get; set; }

        public int iWidth { get; set; }

        public bool bUseToken { get; set; }
    }

    public class CurVideoIndexNotice : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // VideoIndex is read without bounds checks; a fresh instance missing tag 0 keeps 0.
            VideoIndex = _is.Read(VideoIndex, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VideoIndex, 0);
        }

        public int VideoIndex { get; set; }
    }

    public class EmojiTagDict : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // The map is read as object and cast to Dictionary<string, string>. dictEmoji has no
            // initializer, so it is null until set or read.
            dictEmoji = (Dictionary<string, string>)_is.Read(dictEmoji, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(dictEmoji, 0);
        }

        public Dictionary<string, string> dictEmoji { get; set; }
    }

    public sealed class ExperimentInfo : JceStruct
    {
        /// <summary>
        /// sExperiment wraps a private backing field that starts as "", so it reads as empty rather
        /// than null until assigned.
        /// </summary>
        public string sExperiment
        {
            get { return _sExperiment; }
            set { _sExperiment = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sExperiment, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sExperiment = _is.Read(sExperiment, 0, false);
        }

        /// <summary>
        /// Display writes sExperiment under its field name into the caller's StringBuilder at the
        /// given nesting level through JceDisplayer. It produces a readable dump and does not
        /// affect serialization.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _os_ = new JceDisplayer(_os, _level);
            _os_.Display(sExperiment, "sExperiment");
        }

        private string _sExperiment = "";
    }

    public class ExtraDiyButtonsItem : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            // ExtraDiyButtonsItem is itself a JceStruct, so it can be nested as a list element in
            // ExtraDiyButtonsUpdate. Its tags 0 to 4 are local to each item.
            _os.Write(id, 0);
            _os.Write(sName, 1, true);
            _os.Write(sIcon, 2, true);
            _os.Write(bShow, 3);
            _os.Write(weight, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            sName = _is.Read(sName, 1, false);
            sIcon = _is.Read(sIcon, 2, false);
            bShow = _is.Read(bShow, 3, false);
            weight = _is.Read(weight, 4, false);
        }

        public int id { get; set; }

        /// <summary>
        /// sName and sIcon start empty, so missing tags 1 and 2 give "" rather than null.
        /// </summary>
        public string sName { get; set; } = "";

        public string sIcon { get; set; } = "";

        public bool bShow { get; set; }

        public int weight { get; set; }
    }

    public class ExtraDiyButtonsUpdate : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            // The whole button list goes under tag 0, and each item inside it is written with its
            // own WriteTo.
            _os.Write(vButtonList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The list comes back as object and is cast to List<ExtraDiyButtonsItem>. vButtonList
            // starts null until set or read.
            vButtonList = (List<ExtraDiyButtonsItem>)_is.Read(vButtonList, 0, false);
        }

        public List<ExtraDiyButtonsItem> vButtonList { get; set; }
    }

    public class ActivityPanelBottomReserve : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iHeight = _is.Read(iHeight, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iHeight, 0);
        }

        public int iHeight { get; set; }
    }

    public class ActivityPanelTopReserve : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // This struct has the same layout as ActivityPanelBottomReserve and AdPanelTopReserve,
            // one int height at tag 0. Their bytes are interchangeable, and only the type tells
            // them apart.
            iHeight = _is.Read(iHeight, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iHeight, 0);
        }

        public int iHeight { get; set; }
    }

    public class AnchorLivingState : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // bLiving, iStartModel and lPid are read at tags 0 to 2. lPid is a long, like the
            // other pid fields in these structs.
            bLiving = _is.Read(bLiving, 0, false);
            iStartModel = _is.Read(iStartModel, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bLiving, 0);
            _os.Write(iStartModel, 1);
            _os.Write(lPid, 2);
        }

        public bool bLiving { get; set; }

        public int iStartModel { get; set; }

        public long lPid { get; set; }
    }

    public class AppServerCfg : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sConfig = _is.Read(sConfig, 0, false);
            // Both maps come back as object and are cast to Dictionary<string, string>. Their
            // initial empty dictionaries are what gets passed in as the current value.
            dictAllCfg = (Dictionary<string, string>)_is.Read(dictAllCfg, 1, false);
            dictExperiment = (Dictionary<string, string>)_is.Read(dictExperiment, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // sConfig goes under tag 0, and the two maps follow under tags 1 and 2.
            _os.Write(sConfig, 0, true);
            _os.Write(dictAllCfg, 1);
            _os.Write(dictExperiment, 2);
        }

        public string sConfig { get; set; } = "";

        /// <summary>
        /// dictAllCfg and dictExperiment are public fields, not properties, and they start as empty
        /// maps. WriteTo therefore writes an empty map for each when nothing was added.
        /// </summary>
        public Dictionary<string, string> dictAllCfg = new Dictionary<string, string>();

        public Dictionary<string, string> dictExperiment = new Dictionary<string, string>();
    }

    public class AWatchMode : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // iWndMode is a bare int at tag 0, and its value is not checked here.
            iWndMode = _is.Read(iWndMode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iWndMode, 0);
        }

        public int iWndMode { get; set; }
    }

    public class BarrageTipNotice : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // The sender's uid and nick, the text, the click coordinates and two flags are read
            // under tags 0 to 6.
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sContent = _is.Read(sContent, 2, false);
            iClickedX = _is.Read(iClickedX, 3, false);
            iClickedY = _is.Read(iClickedY, 4, false);
            bIsTVBarrage = _is.Read(bIsTVBarrage, 5, false);
            bFixDpi = _is.Read(bFixDpi, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, true);
            _os.Write(sContent, 2, true);
            _os.Write(iClickedX, 3);
            _os.Write(iClickedY, 4);
            _os.Write(bIsTVBarrage, 5);
            _os.Write(bFixDpi, 6);
        }

        public long lUid { get; set; }

        public string sNick { get; set; } = "";

        public string sContent { get; set; } = "";

        public int iClickedX { get; set; }

        public int iClickedY { get; set; }

        public bool bIsTVBarrage { get; set; }

        /// <summary>
        /// bFixDpi starts true, so a stream without tag 6 leaves it true, while bIsTVBarrage falls
        /// back to false.
        /// </summary>
        public bool bFixDpi { get; set; } = true;
    }

    public class BeginLiving : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // Twenty-five tags, 0 to 24, are read in the same order WriteTo writes them. A new
            // field would take tag 25 on both sides.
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
            // bytes is a raw byte array at tag 10 with no initializer, so it is null when that tag
            // is absent.
            bytes = _is.Read(bytes, 10, false);
            sGameName = _is.Read(sGameName, 11, false);
            lLiveId = _is.Read(lLiveId, 12, false);
            iLastLiveTime = _is.Read(iLastLiveTime, 13, false);
            sPassword = _is.Read(sPassword, 14, false);
            bHasHistoryVideo = _is.Read(bHasHistoryVideo, 15, false);
            openMini = _is.Read(openMini, 16, false);
            // iFromType starts at 9, so a stream missing tag 17 yields 9 rather than 0.
            iFromType = _is.Read(iFromType, 17, false);
            audioRoomAppid = _is.Read(audioRoomAppid, 18, false);
            audioRoomRoomId = _is.Read(audioRoomRoomId, 19, false);
            sContext = _is.Read(sContext, 20, false);
            sStrollSessionId = _is.Read(sStrollSessionId, 21, false);
            iRecentLiveSourceType = _is.Read(iRecentLiveSourceType, 22, false);
            // This value starts at 2000 and keeps it when tag 23 is absent.
            iDelayFetchMiniProgramMillionSeconds = _is.Read(iDelayFetchMiniProgramMillionSeconds, 23, false);
            PcLiveRoomTemplate = _is.Read(PcLiveRoomTemplate, 24, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(iLiving, 1);
            _os.Write(lPid, 2);
            _os.Write(sPNick, 3, true);
            _os.Write(sAvatarUri, 4, true);
            _os.Write(iRoomId, 5);
            _os.Write(lAttendeeCount, 6);
            _os.Write(sLiveDesc, 7, true);
            _os.Write(iSourceType, 8);
            _os.Write(iGameId, 9);
            _os.Write(bytes, 10);
            _os.Write(sGameName, 11, true);
            _os.Write(lLiveId, 12);
            _os.Write(iLastLiveTime, 13);
            _os.Write(sPassword, 14, true);
            _os.Write(bHasHistoryVideo, 15);
            _os.Write(openMini, 16);
            _os.Write(iFromType, 17);
            _os.Write(audioRoomAppid, 18, true);
            _os.Write(audioRoomRoomId, 19, true);
            _os.Write(sContext, 20, true);
            _os.Write(sStrollSessionId, 21, true);
            _os.Write(iRecentLiveSourceType, 22);
            _os.Write(iDelayFetchMiniProgramMillionSeconds, 23);
            _os.Write(PcLiveRoomTemplate, 24);
        }

        public bool bEnter { get; set; }

        public int iLiving { get; set; }

        public long lPid { get; set; }

        /// <summary>
        /// sPNick, sAvatarUri, sLiveDesc and sGameName have no initializer and stay null when their
        /// tags are absent, while sPassword and the strings declared after it start as "".
        /// </summary>
        public string sPNick { get; set; }

        public string sAvatarUri { get; set; }

        public int iRoomId { get; set; }

        public long lAttendeeCount { get; set; }

        public string sLiveDesc { get; set; }

        public int iSourceType { get; set; }

        public int iGameId { get; set; }

        public byte[] bytes { get; set; }

        public string sGameName { get; set; }

        public long lLiveId { get; set; }

        public int iLastLiveTime { get; set; }

        public bool bHasHistoryVideo { get; set; }

        public bool openMini { get; set; }

        public int iRecentLiveSourceType { get; set; }

        public int PcLiveRoomTemplate { get; set; }

        public string sPassword { get; set; } = "";

        public int iFromType { get; set; } = 9;

        public string audioRoomAppid { get; set; } = "";

        public string audioRoomRoomId { get; set; } = "";

        public string sContext { get; set; } = "";

        public string sStrollSessionId { get; set; } = "";

        public int iDelayFetchMiniProgramMillionSeconds { get; set; } = 2000;
    }
}
