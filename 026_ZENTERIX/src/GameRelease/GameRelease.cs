/*
 * Holds tagged message types for game cards, game-center replies, short-link replies and download
 * event reports, all serialized with the Jce stream library. Each class derives from JceStruct and
 * overrides three members: WriteTo writes each field under a fixed integer tag, ReadFrom reads the
 * same tags back, and Display writes a labelled text dump of the same fields. Some types nest
 * others, and each pass recurses into the child: GameCardDetail holds GameCardInfo,
 * GameCardLiveAnchorStyle and GameDynamicInfo, GameDlEventReportReq holds ExtBaseReq, and
 * GameDlEventReportRsp wraps GameCeterResponse. The tag number, not the declaration order,
 * identifies a field on the wire, so WriteTo and ReadFrom must agree for every field.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace GameRelease
{
    /// <summary>
    /// 游戏通用业务详情卡item,与业务无关
    /// </summary>
    public sealed class GameCardDetail : JceStruct
    {
        /// <summary>
        /// Nested card data written under tag 0. Like every struct or list member in these classes
        /// it starts as null, while string members start as "" and numeric members start as 0, so a
        /// fresh instance carries no nested objects until one is assigned or read.
        /// </summary>
        public GameCardInfo? gameCardInfo { get; set; } = null;

        /// <summary>
        /// Backing field for canReceivedCouponCnt further down. The count travels under tag 5
        /// between the nested structs.
        /// </summary>
        private int _canReceivedCouponCnt = 0;

        public GameWelfareInfo? gameWelfareInfo { get; set; } = null;

        public GameResourceInfo? gameResourceInfo { get; set; } = null;

        /// <summary>
        /// A list of GameWelfareInfo under tag 3, separate from the single gameWelfareInfo under
        /// tag 1. Both can be present in the same message.
        /// </summary>
        public List<GameWelfareInfo>? listGameWelfareInfo { get; set; } = null;


        /// <summary>
        /// Same type as gameCardLiveAnchorStyleV2; only the tags tell them apart, 4 here and 7 for
        /// the V2 member, so swapping those numbers would load each value into the other property.
        /// </summary>
        public GameCardLiveAnchorStyle? gameCardLiveAnchorStyle { get; set; } = null;


        public int canReceivedCouponCnt { get => _canReceivedCouponCnt; set => _canReceivedCouponCnt = value; }

        public GameDynamicInfo? dynamicInfo { get; set; } = null;

        public GameCardLiveAnchorStyle? gameCardLiveAnchorStyleV2 { get; set; } = null;

        private int _joint = 0;

        public int joint { get => _joint; set => _joint = value; }

        private int _giftCount = 0;

        public int giftCount { get => _giftCount; set => _giftCount = value; }

        private int _iosGiftCount = 0;

        public int iosGiftCount { get => _iosGiftCount; set => _iosGiftCount = value; }

        private string _actName = "";

        public string actName { get => _actName; set => _actName = value; }

        private string _actFullName = "";

        public string actFullName { get => _actFullName; set => _actFullName = value; }

        private string _jumpUrl = "";

        public string jumpUrl { get => _jumpUrl; set => _jumpUrl = value; }

        /// <summary>
        /// Writes the fourteen members in tag order 0 through 13. Struct and list members are
        /// handed to the stream as they are, which may be null. Only the string members get the
        /// extra true argument. Any tag changed here has to change in ReadFrom as well, or the
        /// reader puts the value under a different property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(gameCardInfo, 0);
            _os.Write(gameWelfareInfo, 1);
            _os.Write(gameResourceInfo, 2);
            _os.Write(listGameWelfareInfo, 3);
            _os.Write(gameCardLiveAnchorStyle, 4);
            _os.Write(canReceivedCouponCnt, 5);
            _os.Write(dynamicInfo, 6);
            _os.Write(gameCardLiveAnchorStyleV2, 7);
            _os.Write(joint, 8);
            _os.Write(giftCount, 9);
            _os.Write(iosGiftCount, 10);
            _os.Write(actName, 11, true);
            _os.Write(actFullName, 12, true);
            _os.Write(jumpUrl, 13, true);
        }

        /// <summary>
        /// Reads tags 0 through 13, passing each property's current value together with false,
        /// which marks the tag as optional. When a tag is absent the read hands back the value
        /// passed in. Reusing an instance therefore keeps old values for any tag the new data
        /// lacks, instead of resetting them.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            gameCardInfo = (GameCardInfo)_is.Read(gameCardInfo, 0, false);
            gameWelfareInfo = (GameWelfareInfo)_is.Read(gameWelfareInfo, 1, false);
            gameResourceInfo = (GameResourceInfo)_is.Read(gameResourceInfo, 2, false);
            // The list uses the generic Read overload with the target list type, unlike the struct
            // members above, which use the plain overload and a cast.
            listGameWelfareInfo = (List<GameWelfareInfo>)_is.Read<List<GameWelfareInfo>>(listGameWelfareInfo, 3, false);
            gameCardLiveAnchorStyle = (GameCardLiveAnchorStyle)_is.Read(gameCardLiveAnchorStyle, 4, false);
            canReceivedCouponCnt = _is.Read(canReceivedCouponCnt, 5, false);
            dynamicInfo = (GameDynamicInfo)_is.Read(dynamicInfo, 6, false);
            gameCardLiveAnchorStyleV2 = (GameCardLiveAnchorStyle)_is.Read(gameCardLiveAnchorStyleV2, 7, false);

            // The scalar and string members from tag 8 onward follow the same optional-read
            // pattern as the structs above.
            joint = _is.Read(joint, 8, false);
            giftCount = _is.Read(giftCount, 9, false);
            iosGiftCount = _is.Read(iosGiftCount, 10, false);
            actName = _is.Read(actName, 11, false);
            actFullName = _is.Read(actFullName, 12, false);
            jumpUrl = _is.Read(jumpUrl, 13, false);
        }
        /// <summary>
        /// Builds a debug text dump through JceDisplayer, which gets the caller's StringBuilder and
        /// nesting level. The field order and labels match the property names and the WriteTo
        /// order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameCardInfo, "gameCardInfo");
            _ds.Display(gameWelfareInfo, "gameWelfareInfo");
            _ds.Display(gameResourceInfo, "gameResourceInfo");
            _ds.Display(listGameWelfareInfo, "listGameWelfareInfo");
            _ds.Display(gameCardLiveAnchorStyle, "gameCardLiveAnchorStyle");
            _ds.Display(canReceivedCouponCnt, "canReceivedCouponCnt");
            _ds.Display(dynamicInfo, "dynamicInfo");
            _ds.Display(gameCardLiveAnchorStyleV2, "gameCardLiveAnchorStyleV2");
            _ds.Display(joint, "joint");
            _ds.Display(giftCount, "giftCount");
            _ds.Display(iosGiftCount, "iosGiftCount");
            _ds.Display(actName, "actName");
            _ds.Display(actFullName, "actFullName");
            _ds.Display(jumpUrl, "jumpUrl");
        }
    }
    /// <summary>
    /// 游戏直播广告模块直播间样式
    /// </summary>
    public sealed class GameCardLiveAnchorStyle : JceStruct
    {
        /// <summary>
        /// Two optional nested styles, written under tags 0 and 1. Either one may be null when
        /// GameCardDetail carries this type under tag 4 or tag 7.
        /// </summary>
        public AnchorGameAlertStyle? anchorGameAlertStyle { get; set; } = null;
        public AnchorActivityAlertStyle? anchorActivityAlertStyle { get; set; } = null;

        /// <summary>
        /// Writes both nested styles under their tags even when null, leaving it to the stream to
        /// decide how a null struct is encoded.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(anchorGameAlertStyle, 0);
            _os.Write(anchorActivityAlertStyle, 1);
        }

        /// <summary>
        /// Reads tags 0 and 1 as optional and casts each result back to its concrete style type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            anchorGameAlertStyle = (AnchorGameAlertStyle)_is.Read(anchorGameAlertStyle, 0, false);
            anchorActivityAlertStyle = (AnchorActivityAlertStyle)_is.Read(anchorActivityAlertStyle, 1, false);
        }
        /// <summary>
        /// Dumps the two nested styles under their property names, using the level passed in by the
        /// enclosing struct's Display.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(anchorGameAlertStyle, "anchorGameAlertStyle");
            _ds.Display(anchorActivityAlertStyle, "anchorActivityAlertStyle");
        }
    }

    /// <summary>
    /// 游戏直播广告模块卡片信息
    /// </summary>
    public sealed class GameCardInfo : JceStruct
    {
        /// <summary>
        /// Stored as a 32-bit int here. ExtBaseReq carries gameId as a long, so copying a value
        /// from there into this property needs a narrowing conversion.
        /// </summary>
        private int _gameId = 0;
        public int gameId { get => _gameId; set => _gameId = value; }

        private string _gameIcon = "";
        public string gameIcon { get => _gameIcon; set => _gameIcon = value; }

        private string _gameName = "";
        public string gameName { get => _gameName; set => _gameName = value; }

        private int _gameDownloadCount = 0;
        public int gameDownloadCount { get => _gameDownloadCount; set => _gameDownloadCount = value; }

        private string _cardName = "";
        public string cardName { get => _cardName; set => _cardName = value; }

        private string _cardIntro = "";
        public string cardIntro { get => _cardIntro; set => _cardIntro = value; }

        private string _cardBgPic = "";
        public string cardBgPic { get => _cardBgPic; set => _cardBgPic = value; }

        /// <summary>
        /// cardType, showType, welfareType and welfareShowType are plain int codes under tags 7 to
        /// 10. No value set is defined in this code, so readers must agree on the numbers with the
        /// sender.
        /// </summary>
        private int _cardType = 0;
        public int cardType { get => _cardType; set => _cardType = value; }

        private int _showType = 0;
        public int showType { get => _showType; set => _showType = value; }

        private int _welfareType = 0;
        public int welfareType { get => _welfareType; set => _welfareType = value; }

        private int _welfareShowType = 0;
        public int welfareShowType { get => _welfareShowType; set => _welfareShowType = value; }

        /// <summary>
        /// One of only two 64-bit members in this class, the other being alertId under tag 32.
        /// Every other numeric member is an int.
        /// </summary>
        private long _vid = 0;
        public long vid { get => _vid; set => _vid = value; }

        private string _videoUrl = "";
        public string videoUrl { get => _videoUrl; set => _videoUrl = value; }

        /// <summary>
        /// startTime and endTime are ints under tags 13 and 14. Nothing here fixes their unit or
        /// checks that start comes before end.
        /// </summary>
        private int _startTime = 0;
        public int startTime { get => _startTime; set => _startTime = value; }

        private int _endTime = 0;
        public int endTime { get => _endTime; set => _endTime = value; }

        private int _weight = 0;
        public int weight { get => _weight; set => _weight = value; }

        /// <summary>
        /// gameScore and videoDuration are carried as strings, not numbers, under tags 16 and 17.
        /// No parsing or format check happens in this class.
        /// </summary>
        private string _gameScore = "";
        public string gameScore { get => _gameScore; set => _gameScore = value; }

        private string _videoDuration = "";
        public string videoDuration { get => _videoDuration; set => _videoDuration = value; }

        private int _welfareId = 0;
        public int welfareId { get => _welfareId; set => _welfareId = value; }

        private int _postStatus = 0;
        public int postStatus { get => _postStatus; set => _postStatus = value; }

        private int _reserveNum = 0;
        public int reserveNum { get => _reserveNum; set => _reserveNum = value; }

        /// <summary>
        /// An int flag under tag 21, kept apart from reserveNum under tag 20 and the free-text
        /// reserveInfo under tag 22.
        /// </summary>
        private int _isReserve = 0;
        public int isReserve { get => _isReserve; set => _isReserve = value; }

        private string _reserveInfo = "";

        public string reserveInfo { get => _reserveInfo; set => _reserveInfo = value; }

        /// <summary>
        /// A list of ReserveDetail structs under tag 23. It stays null unless assigned or read.
        /// </summary>
        public List<ReserveDetail>? reserveDetails { get; set; } = null;

        private string _actionUrl = "";

        public string actionUrl { get => _actionUrl; set => _actionUrl = value; }

        private string _cardVideoResource = "";

        public string cardVideoResource { get => _cardVideoResource; set => _cardVideoResource = value; }
        private string _cardOtherIcon = "";

        public string cardOtherIcon { get => _cardOtherIcon; set => _cardOtherIcon = value; }

        private string _buttonPic = "";

        public string buttonPic { get => _buttonPic; set => _buttonPic = value; }

        private string _buttonClickedPic = "";

        public string buttonClickedPic { get => _buttonClickedPic; set => _buttonClickedPic = value; }

        private int _cardImgType = 0;

        public int cardImgType { get => _cardImgType; set => _cardImgType = value; }

        private int _alertType = 0;

        public int alertType { get => _alertType; set => _alertType = value; }

        /// <summary>
        /// A list of plain strings under tag 31. gameImgs under tag 41 has the same shape.
        /// </summary>
        public List<string>? tags { get; set; } = null;

        private long _alertId = 0;

        public long alertId { get => _alertId; set => _alertId = value; }

        private int _gameType = 0;
        public int gameType { get => _gameType; set => _gameType = value; }

        private string _buttonText = "";
        public string buttonText { get => _buttonText; set => _buttonText = value; }

        /// <summary>
        /// isCloudGameWhite and isSimulater are int members under tags 35 and 40, not bool. Their
        /// permitted values are not constrained here.
        /// </summary>
        private int _isCloudGameWhite = 0;
        public int isCloudGameWhite { get => _isCloudGameWhite; set => _isCloudGameWhite = value; }

        private string _introduce = "";
        public string introduce { get => _introduce; set => _introduce = value; }

        private int _actionType = 0;
        public int actionType { get => _actionType; set => _actionType = value; }

        private string _cloudGamePcLink = "";
        public string cloudGamePcLink { get => _cloudGamePcLink; set => _cloudGamePcLink = value; }

        private string _apkInfo = "";
        public string apkInfo { get => _apkInfo; set => _apkInfo = value; }

        private int _isSimulater = 0;
        public int isSimulater { get => _isSimulater; set => _isSimulater = value; }
        
        public List<string>? gameImgs { get; set; } = null;

        /// <summary>
        /// Writes 42 members under tags 0 through 41, one tag each with no gaps. A new member would
        /// take tag 42 or higher to stay clear of the existing numbers. Only string members pass
        /// the extra true argument; ints, longs and lists do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(gameId, 0);
            _os.Write(gameIcon, 1, true);
            _os.Write(gameName, 2, true);
            _os.Write(gameDownloadCount, 3);
            _os.Write(cardName, 4, true);
            _os.Write(cardIntro, 5, true);
            _os.Write(cardBgPic, 6, true);
            _os.Write(cardType, 7);
            _os.Write(showType, 8);
            _os.Write(welfareType, 9);
            _os.Write(welfareShowType, 10);
            _os.Write(vid, 11);
            _os.Write(videoUrl, 12, true);
            _os.Write(startTime, 13);
            _os.Write(endTime, 14);
            _os.Write(weight, 15);
            _os.Write(gameScore, 16, true);
            _os.Write(videoDuration, 17, true);
            _os.Write(welfareId, 18);
            _os.Write(postStatus, 19);
            _os.Write(reserveNum, 20);
            _os.Write(isReserve, 21);
            _os.Write(reserveInfo, 22, true);
            _os.Write(reserveDetails, 23);
            _os.Write(actionUrl, 24, true);
            _os.Write(cardVideoResource, 25, true);
            _os.Write(cardOtherIcon, 26, true);
            _os.Write(buttonPic, 27, true);
            _os.Write(buttonClickedPic, 28, true);
            _os.Write(cardImgType, 29);
            _os.Write(alertType, 30);
            _os.Write(tags, 31);
            _os.Write(alertId, 32);
            _os.Write(gameType, 33);
            _os.Write(buttonText, 34, true);
            _os.Write(isCloudGameWhite, 35);
            _os.Write(introduce, 36, true);
            _os.Write(actionType, 37);
            _os.Write(cloudGamePcLink, 38, true);
            _os.Write(apkInfo, 39, true);
            _os.Write(isSimulater, 40);
            _os.Write(gameImgs, 41);
        }

        /// <summary>
        /// Mirrors WriteTo tag for tag, reading each member as optional with its current value as
        /// the fallback. Fields such as gameName keep their previous or default text when the
        /// incoming data has no tag 2.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            gameId = _is.Read(gameId, 0, false);
            gameIcon = _is.Read(gameIcon, 1, false);
            gameName = _is.Read(gameName, 2, false);
            gameDownloadCount = _is.Read(gameDownloadCount, 3, false);
            cardName = _is.Read(cardName, 4, false);
            cardIntro = _is.Read(cardIntro, 5, false);
            cardBgPic = _is.Read(cardBgPic, 6, false);
            cardType = _is.Read(cardType, 7, false);
            showType = _is.Read(showType, 8, false);
            welfareType = _is.Read(welfareType, 9, false);
            welfareShowType = _is.Read(welfareShowType, 10, false);
            vid = _is.Read(vid, 11, false);
            videoUrl = _is.Read(videoUrl, 12, false);
            startTime = _is.Read(startTime, 13, false);
            endTime = _is.Read(endTime, 14, false);
            weight = _is.Read(weight, 15, false);
            gameScore = _is.Read(gameScore, 16, false);
            videoDuration = _is.Read(videoDuration, 17, false);
            welfareId = _is.Read(welfareId, 18, false);
            postStatus = _is.Read(postStatus, 19, false);
            reserveNum = _is.Read(reserveNum, 20, false);
            isReserve = _is.Read(isReserve, 21, false);
            reserveInfo = _is.Read(reserveInfo, 22, false);
            // reserveDetails uses the generic Read overload, while tags and gameImgs below go
            // through the plain overload with a cast to List<string>.
            reserveDetails = (List<ReserveDetail>)_is.Read<List<ReserveDetail>>(reserveDetails, 23, false);
            actionUrl = _is.Read(actionUrl, 24, false);
            cardVideoResource = _is.Read(cardVideoResource, 25, false);
            cardOtherIcon = _is.Read(cardOtherIcon, 26, false);
            buttonPic = _is.Read(buttonPic, 27, false);
            buttonClickedPic = _is.Read(buttonClickedPic, 28, false);
            cardImgType = _is.Read(cardImgType, 29, false);
            alertType = _is.Read(alertType, 30, false);
            tags = (List<string>)_is.Read(tags, 31, false);
            alertId = _is.Read(alertId, 32, false);
            gameType = _is.Read(gameType, 33, false);
            buttonText = _is.Read(buttonText, 34, false);
            isCloudGameWhite = _is.Read(isCloudGameWhite, 35, false);
            introduce = _is.Read(introduce, 36, false);
            actionType = _is.Read(actionType, 37, false);
            cloudGamePcLink = _is.Read(cloudGamePcLink, 38, false);
            apkInfo = _is.Read(apkInfo, 39, false);
            isSimulater = _is.Read(isSimulater, 40, false);
            gameImgs = (List<string>)_is.Read(gameImgs, 41, false);
        }
        /// <summary>
        /// Dumps all 42 members in tag order, labelled with their property names, so the text
        /// follows the WriteTo sequence.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameId, "gameId");
            _ds.Display(gameIcon, "gameIcon");
            _ds.Display(gameName, "gameName");
            _ds.Display(gameDownloadCount, "gameDownloadCount");
            _ds.Display(cardName, "cardName");
            _ds.Display(cardIntro, "cardIntro");
            _ds.Display(cardBgPic, "cardBgPic");
            _ds.Display(cardType, "cardType");
            _ds.Display(showType, "showType");
            _ds.Display(welfareType, "welfareType");
            _ds.Display(welfareShowType, "welfareShowType");
            _ds.Display(vid, "vid");
            _ds.Display(videoUrl, "videoUrl");
            _ds.Display(startTime, "startTime");
            _ds.Display(endTime, "endTime");
            _ds.Display(weight, "weight");
            _ds.Display(gameScore, "gameScore");
            _ds.Display(videoDuration, "videoDuration");
            _ds.Display(welfareId, "welfareId");
            _ds.Display(postStatus, "postStatus");
            _ds.Display(reserveNum, "reserveNum");
            _ds.Display(isReserve, "isReserve");
            _ds.Display(reserveInfo, "reserveInfo");
            _ds.Display(reserveDetails, "reserveDetails");
            _ds.Display(actionUrl, "actionUrl");
            _ds.Display(cardVideoResource, "cardVideoResource");
            _ds.Display(cardOtherIcon, "cardOtherIcon");
            _ds.Display(buttonPic, "buttonPic");
            _ds.Display(buttonClickedPic, "buttonClickedPic");
            _ds.Display(cardImgType, "cardImgType");
            _ds.Display(alertType, "alertType");
            _ds.Display(tags, "tags");
            _ds.Display(alertId, "alertId");
            _ds.Display(gameType, "gameType");
            _ds.Display(buttonText, "buttonText");
            _ds.Display(isCloudGameWhite, "isCloudGameWhite");
            _ds.Display(introduce, "introduce");
            _ds.Display(actionType, "actionType");
            _ds.Display(cloudGamePcLink, "cloudGamePcLink");
            _ds.Display(apkInfo, "apkInfo");
            _ds.Display(isSimulater, "isSimulater");
            _ds.Display(gameImgs, "gameImgs");
        }
    }

    /// <summary>
    /// 短链生成回包
    /// </summary>
    public sealed class CreateShortLinkRsp : JceStruct
    {
        /// <summary>
        /// A 64-bit id under tag 0, followed by the short word string under tag 1.
        /// </summary>
        private long _lWordId = 0;
        public long lWordId { get => _lWordId; set => _lWordId = value; }

        private string _sShortWord = "";

        public string sShortWord { get => _sShortWord; set => _sShortWord = value; }

        /// <summary>
        /// An int status under tag 2 next to a message string under tag 3. No status values are
        /// defined here.
        /// </summary>
        private int _iStatus = 0;

        public int iStatus { get => _iStatus; set => _iStatus = value; }

        private string _sMsg = "";

        public string sMsg { get => _sMsg; set => _sMsg = value; }

        private string _sShortLink = "";

        public string sShortLink { get => _sShortLink; set => _sShortLink = value; }

        /// <summary>
        /// Tags run 0 through 3 and then jump to 11 for sShortLink. Because fields are matched by
        /// tag, the gap does not shift anything, and ReadFrom has to use 11 too.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lWordId, 0);
            _os.Write(sShortWord, 1, true);
            _os.Write(iStatus, 2);
            _os.Write(sMsg, 3, true);
            _os.Write(sShortLink, 11, true);
        }

        /// <summary>
        /// Reads the same five tags as optional, including the jump to tag 11 for the short link.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lWordId = _is.Read(lWordId, 0, false);
            sShortWord = _is.Read(sShortWord, 1, false);
            iStatus = _is.Read(iStatus, 2, false);
            sMsg = _is.Read(sMsg, 3, false);
            sShortLink = _is.Read(sShortLink, 11, false);
        }
        /// <summary>
        /// Dumps the five members in write order, using the property names as labels.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lWordId, "lWordId");
            _ds.Display(sShortWord, "sShortWord");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(sMsg, "sMsg");
            _ds.Display(sShortLink, "sShortLink");
        }
    }

    public sealed class ExtBaseReq : JceStruct
    {
        /// <summary>
        /// Here gameId is a long, while GameCardInfo and GameDlEventReportReq hold it as an int
        /// under the same property name.
        /// </summary>
        private long _gameId = 0;

        public long gameId { get => _gameId; set => _gameId = value; }

        private int _gameType = 0;

        public int gameType { get => _gameType; set => _gameType = value; }

        private string _oaid = "";

        public string oaid { get => _oaid; set => _oaid = value; }

        private string _mid = "";

        public string mid { get => _mid; set => _mid = value; }

        private string _customInfo = "";

        public string customInfo { get => _customInfo; set => _customInfo = value; }

        private string _authInfo = "";

        public string authInfo { get => _authInfo; set => _authInfo = value; }


        /// <summary>
        /// A long timestamp-like value under tag 6. The class applies no unit, clock source or
        /// range check.
        /// </summary>
        private long _reqTime = 0;

        public long reqTime { get => _reqTime; set => _reqTime = value; }

        private long _anchorId = 0;

        public long anchorId { get => _anchorId; set => _anchorId = value; }


        /// <summary>
        /// Writes eight members under tags 0 through 7. The four string members pass the extra true
        /// argument, and the ids and time go as plain numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(gameId, 0);
            _os.Write(gameType, 1);
            _os.Write(oaid, 2, true);
            _os.Write(mid, 3, true);
            _os.Write(customInfo, 4, true);
            _os.Write(authInfo, 5, true);
            _os.Write(reqTime, 6);
            _os.Write(anchorId, 7);
        }

        /// <summary>
        /// Reads tags 0 to 7 as optional. When this arrives nested in GameDlEventReportReq under
        /// tag 11, the parent's ReadFrom drives this call.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            gameId = _is.Read(gameId, 0, false);
            gameType = _is.Read(gameType, 1, false);
            oaid = _is.Read(oaid, 2, false);
            mid = _is.Read(mid, 3, false);
            customInfo = _is.Read(customInfo, 4, false);
            authInfo = _is.Read(authInfo, 5, false);
            reqTime = _is.Read(reqTime, 6, false);
            anchorId = _is.Read(anchorId, 7, false);
        }
        /// <summary>
        /// Dumps the eight members in tag order with their property names as labels.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameId, "gameId");
            _ds.Display(gameType, "gameType");
            _ds.Display(oaid, "oaid");
            _ds.Display(mid, "mid");
            _ds.Display(customInfo, "customInfo");
            _ds.Display(authInfo, "authInfo");
            _ds.Display(reqTime, "reqTime");
            _ds.Display(anchorId, "anchorId");
        }
    }

    public sealed class GameCardReq : JceStruct
    {
        /// <summary>
        /// A nested ZENTERIX.UserId struct under tag 0, null by default. GameDlEventReportReq puts
        /// its tId under tag 0 in the same way.
        /// </summary>
        public ZENTERIX.UserId? tId { get; set; } = null;

        private int _liveGid = 0;
        public int liveGid { get => _liveGid; set => _liveGid = value; }

        private long _pid = 0;
        public long pid { get => _pid; set => _pid = value; }

        private int _lastGamePage = 0;
        public int lastGamePage { get => _lastGamePage; set => _lastGamePage = value; }

        /// <summary>
        /// An int under tag 4, not a bool. Any non-zero meaning is left to the receiver.
        /// </summary>
        private int _ifNeedActivityAnchor = 0;
        public int ifNeedActivityAnchor { get => _ifNeedActivityAnchor; set => _ifNeedActivityAnchor = value; }

        private string _traceId = "";
        public string traceId { get => _traceId; set => _traceId = value; }


        /// <summary>
        /// Tags 0 through 4 are followed by 6 for traceId, and tag 5 is not written. A reader that
        /// sees tag 5 from another sender has no member here to take it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(liveGid, 1);
            _os.Write(pid, 2);
            _os.Write(lastGamePage, 3);
            _os.Write(ifNeedActivityAnchor, 4);
            _os.Write(traceId, 6, true);
        }

        /// <summary>
        /// Reads the same tags, skipping 5, and casts tId back to ZENTERIX.UserId.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            liveGid = _is.Read(liveGid, 1, false);
            pid = _is.Read(pid, 2, false);
            lastGamePage = _is.Read(lastGamePage, 3, false);
            ifNeedActivityAnchor = _is.Read(ifNeedActivityAnchor, 4, false);
            traceId = _is.Read(traceId, 6, false);
        }
        /// <summary>
        /// Dumps the six members in write order, labelled with their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(liveGid, "liveGid");
            _ds.Display(pid, "pid");
            _ds.Display(lastGamePage, "lastGamePage");
            _ds.Display(ifNeedActivityAnchor, "ifNeedActivityAnchor");
            _ds.Display(traceId, "traceId");
        }
    }
    /// <summary>
    /// 游戏中心的回应
    /// </summary>
    public sealed class GameCeterResponse : JceStruct
    {
        /// <summary>
        /// The int result under tag 0 and the message text under tag 1 make up the whole reply.
        /// GameDlEventReportRsp carries this struct as its only field.
        /// </summary>
        private int _res = 0;
        public int res { get => _res; set => _res = value; }

        private string _msg = "";
        public string msg { get => _msg; set => _msg = value; }


        /// <summary>
        /// Writes res under tag 0 and msg under tag 1, with the extra true argument on the string
        /// only.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(res, 0);
            _os.Write(msg, 1, true);
        }

        /// <summary>
        /// Reads both tags as optional, so a reply lacking tag 0 leaves res at its current value,
        /// which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            res = _is.Read(res, 0, false);
            msg = _is.Read(msg, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(res, "res");
            _ds.Display(msg, "msg");
        }
    }

    /// <summary>
    /// 游戏下载过程中的事件上报
    /// </summary>
    public sealed class GameDlEventReportReq : JceStruct
    {
        /// <summary>
        /// The same nested ZENTERIX.UserId under tag 0 as in GameCardReq.
        /// </summary>
        public ZENTERIX.UserId? tId { get; set; } = null;

        private int _gameId = 0;

        //游戏名称、使用唯一的gameId
        public int gameId { get => _gameId; set => _gameId = value; }

        /// <summary>
        /// An int code for the step being reported under tag 2. No code values are defined in this
        /// class.
        /// </summary>
        private int _action = 0;
        //当前执行的动作
        public int action { get => _action; set => _action = value; }

        private string _installName = "";
        //进行安装时的文件名
        public string installName { get => _installName; set => _installName = value; }

        private int _activityId = 0;
        //活动id，若非活动中下载改值为0
        public int activityId { get => _activityId; set => _activityId = value; }

        private string _chId = "";
        //渠道id，若无则不带
        public string chId { get => _chId; set => _chId = value; }

        /// <summary>
        /// An int under tag 10. It sits apart from the nested extReq under tag 11, which carries
        /// its own long gameId.
        /// </summary>
        private int _appId = 0;

        public int appId { get => _appId; set => _appId = value;}

        public ExtBaseReq? extReq { get; set; } = null;


        /// <summary>
        /// Tags 0 to 3 are followed directly by 8 to 11, with nothing under 4 to 7. activityId is
        /// written as 0 when unset, and chId as "".
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(gameId, 1);
            _os.Write(action, 2);
            _os.Write(installName, 3, true);
            _os.Write(activityId, 8);
            _os.Write(chId, 9, true);
            _os.Write(appId, 10);
            _os.Write(extReq, 11);
        }

        /// <summary>
        /// Reads the same tag set, 0 to 3 and 8 to 11, each as optional. tId and extReq are cast
        /// back to their concrete types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            gameId = _is.Read(gameId, 1, false);
            action = _is.Read(action, 2, false);
            installName = _is.Read(installName, 3, false);
            activityId = _is.Read(activityId, 8, false);
            chId = _is.Read(chId, 9, false);
            appId = _is.Read(appId, 10, false);
            // Reads the nested ExtBaseReq, which in turn reads its own tags 0 to 7 inside this
            // field's encoded struct.
            extReq = (ExtBaseReq)_is.Read(extReq, 11, false);
        }
        /// <summary>
        /// Dumps the eight members in write order, recursing into tId and extReq through
        /// JceDisplayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(gameId, "gameId");
            _ds.Display(action, "action");
            _ds.Display(installName, "installName");
            _ds.Display(activityId, "activityId");
            _ds.Display(chId, "chId");
            _ds.Display(appId, "appId");
            _ds.Display(extReq, "extReq");
        }
    }
    /// <summary>
    /// The download report reply holds a single nested GameCeterResponse under tag 0. A caller
    /// reads res and msg through response, which stays null until assigned or read.
    /// </summary>
    public sealed class GameDlEventReportRsp : JceStruct
    {
        public GameCeterResponse? response { get; set; } = null;

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(response, 0);
        }

        public override void ReadFrom(JceInputStream _is) {
            // Uses the generic Read overload with GameCeterResponse as the type argument, then
            // casts the result like the other nested reads.
            response = (GameCeterResponse)_is.Read<GameCeterResponse>(response, 0, false);
        }
        /// <summary>
        /// Dumps the nested response under the label "response", and JceDisplayer recurses into its
        /// res and msg.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(response, "response");
        }
    }

    /// <summary>
    /// 游戏直播广告模块动态文案信息
    /// </summary>
    public sealed class GameDynamicInfo : JceStruct
    {
        /// <summary>
        /// A long under tag 0. No unit is applied or checked in this class.
        /// </summary>
        private long _ms = 0;
        public long ms { get => _ms; set => _ms = value; }

        private string _text = "";
        public string text { get => _text; set => _text = value; }
        private string _dlWndContent = "";
        public string dlWndContent { get => _dlWndContent; set => _dlWndContent = value; }
        
        /// <summary>
        /// Writes ms under tag 0, then the two strings under tags 1 and 2, with the extra true
        /// argument on the strings only.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(ms, 0);
            _os.Write(text, 1, true);
            _os.Write(dlWndContent, 2, true);
        }

        /// <summary>
        /// Reads the three tags as optional. GameCardDetail triggers this through its dynamicInfo
        /// under tag 6.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            ms = _is.Read(ms, 0, false);
            text = _is.Read(text, 1, false);
            dlWndContent = _is.Read(dlWndContent, 2, false);
        }
        /// <summary>
        /// Dumps ms, text and dlWndContent in tag order, labelled with their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(ms, "ms");
            _ds.Display(text, "text");
            _ds.Display(dlWndContent, "dlWndContent");
        }
    }

}
