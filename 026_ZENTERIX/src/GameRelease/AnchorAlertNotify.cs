/*
 * Carries one alert about an anchor and a game as a flat JCE struct of 40 fields. Besides ints,
 * longs and strings, it embeds four other structs (gameStyle, activityStyle, ardResourceInfo,
 * gameResourceInfo) and three string lists, and hands each of these to the stream's own struct or
 * list handling. WriteTo, ReadFrom and Display walk the fields in one order, with tag numbers 0
 * through 40 except 25. ReadFrom can run on a fresh instance, and any field it does not find keeps
 * its initializer value.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class AnchorAlertNotify : JceStruct
    {
        public AnchorAlertNotify()
        {
        }

        /// <summary>
        /// alertId is one of only two long fields here, along with yybGid. Both start at 0L and are
        /// written at tags 0 and 22.
        /// </summary>
        private long _alertId = 0L;

        public long alertId
        {
            get
            {
                return _alertId;
            }
            set
            {
                _alertId = value;
            }
        }

        public string anchorName
        {
            get
            {
                return _anchorName;
            }
            set
            {
                _anchorName = value;
            }
        }

        /// <summary>
        /// gameId is tag 2 here, while ApkInfo and AppStoreInfo hold their own gameId at tag 0. Tag
        /// numbers belong to each struct and are not shared between them.
        /// </summary>
        private int _gameId = 0;

        public int gameId
        {
            get
            {
                return _gameId;
            }
            set
            {
                _gameId = value;
            }
        }

        public string gameName
        {
            get
            {
                return _gameName;
            }
            set
            {
                _gameName = value;
            }
        }

        public string gameIcon
        {
            get
            {
                return _gameIcon;
            }
            set
            {
                _gameIcon = value;
            }
        }

        public string gameBrief
        {
            get
            {
                return _gameBrief;
            }
            set
            {
                _gameBrief = value;
            }
        }

        private int _gamePostStatus = 0;

        public int gamePostStatus
        {
            get
            {
                return _gamePostStatus;
            }
            set
            {
                _gamePostStatus = value;
            }
        }

        /// <summary>
        /// alertTimeS and maxDelayTimeS are 32-bit ints at tags 7 and 8. Nothing here checks or
        /// converts them, and both read as 0 when the stream leaves them out.
        /// </summary>
        private int _alertTimeS = 0;

        public int alertTimeS
        {
            get
            {
                return _alertTimeS;
            }
            set
            {
                _alertTimeS = value;
            }
        }

        private int _maxDelayTimeS = 0;

        public int maxDelayTimeS
        {
            get
            {
                return _maxDelayTimeS;
            }
            set
            {
                _maxDelayTimeS = value;
            }
        }

        /// <summary>
        /// The three nested style and resource structs have no initializer and stay null until set
        /// or read. ReadFrom passes the current reference as the fallback, so if tag 9, 10 or 11 is
        /// absent on a new instance, the property remains null.
        /// </summary>
        public AnchorGameAlertStyle gameStyle { get; set; }

        public AnchorActivityAlertStyle activityStyle { get; set; }

        public ArdResourceInfo ardResourceInfo { get; set; }

        private int _alertType = 0;

        public int alertType
        {
            get
            {
                return _alertType;
            }
            set
            {
                _alertType = value;
            }
        }

        public string detailUrl
        {
            get
            {
                return _detailUrl;
            }
            set
            {
                _detailUrl = value;
            }
        }

        public string platform
        {
            get
            {
                return _platform;
            }
            set
            {
                _platform = value;
            }
        }

        /// <summary>
        /// This adrFileMd5 at tag 15 is separate from the adrFileMd5 inside ardResourceInfo.
        /// Nothing in this struct keeps the two equal.
        /// </summary>
        public string adrFileMd5
        {
            get
            {
                return _adrFileMd5;
            }
            set
            {
                _adrFileMd5 = value;
            }
        }

        private int _joint = 0;

        public int joint
        {
            get
            {
                return _joint;
            }
            set
            {
                _joint = value;
            }
        }

        /// <summary>
        /// gameResourceInfo is also a struct that starts null. It sits at tag 17, between joint and
        /// the tags list.
        /// </summary>
        public GameResourceInfo gameResourceInfo { get; set; }

        /// <summary>
        /// tags, alertBizKeyList and gameImgs are auto-properties with no initializer, so they are
        /// null rather than empty lists unless they are set or read from tags 18, 30 and 37.
        /// </summary>
        public List<string> tags { get; set; }

        private int _giftCount = 0;

        public int giftCount
        {
            get
            {
                return _giftCount;
            }
            set
            {
                _giftCount = value;
            }
        }

        private int _iosGiftCount = 0;

        public int iosGiftCount
        {
            get
            {
                return _iosGiftCount;
            }
            set
            {
                _iosGiftCount = value;
            }
        }

        private int _iosSta = 0;

        public int iosSta
        {
            get
            {
                return _iosSta;
            }
            set
            {
                _iosSta = value;
            }
        }

        /// <summary>
        /// yybGid, iosIeg and joint also appear on AppStoreInfo with the same types but different
        /// tags (5, 4 and 6 there; 22, 23 and 16 here). Values copied between the two must be moved
        /// by property, not by tag.
        /// </summary>
        private long _yybGid = 0L;

        public long yybGid
        {
            get
            {
                return _yybGid;
            }
            set
            {
                _yybGid = value;
            }
        }

        private int _iosIeg = 0;

        public int iosIeg
        {
            get
            {
                return _iosIeg;
            }
            set
            {
                _iosIeg = value;
            }
        }

        public string alertBizKey
        {
            get
            {
                return _alertBizKey;
            }
            set
            {
                _alertBizKey = value;
            }
        }

        private int _gameType = 0;

        public int gameType
        {
            get
            {
                return _gameType;
            }
            set
            {
                _gameType = value;
            }
        }

        public string traceId
        {
            get
            {
                return _traceId;
            }
            set
            {
                _traceId = value;
            }
        }

        public string buttonText
        {
            get
            {
                return _buttonText;
            }
            set
            {
                _buttonText = value;
            }
        }

        /// <summary>
        /// isCloudGameWhite and isSimulater are ints, not bools. Any int value is written and read
        /// back unchanged.
        /// </summary>
        private int _isCloudGameWhite = 0;

        public int isCloudGameWhite
        {
            get
            {
                return _isCloudGameWhite;
            }
            set
            {
                _isCloudGameWhite = value;
            }
        }

        public List<string> alertBizKeyList { get; set; }

        public string introduce
        {
            get
            {
                return _introduce;
            }
            set
            {
                _introduce = value;
            }
        }

        private int _actionType = 0;

        public int actionType
        {
            get
            {
                return _actionType;
            }
            set
            {
                _actionType = value;
            }
        }

        public string entranceIcon
        {
            get
            {
                return _entranceIcon;
            }
            set
            {
                _entranceIcon = value;
            }
        }

        public string cloudGamePcLink
        {
            get
            {
                return _cloudGamePcLink;
            }
            set
            {
                _cloudGamePcLink = value;
            }
        }

        /// <summary>
        /// apkInfo is a plain string at tag 35, not the ApkInfo struct type. Its content is passed
        /// through as text without parsing.
        /// </summary>
        public string apkInfo
        {
            get
            {
                return _apkInfo;
            }
            set
            {
                _apkInfo = value;
            }
        }

        private int _isSimulater = 0;

        public int isSimulater
        {
            get
            {
                return _isSimulater;
            }
            set
            {
                _isSimulater = value;
            }
        }

        public List<string> gameImgs { get; set; }

        public string actName
        {
            get
            {
                return _actName;
            }
            set
            {
                _actName = value;
            }
        }

        public string actFullName
        {
            get
            {
                return _actFullName;
            }
            set
            {
                _actFullName = value;
            }
        }

        public string jumpUrl
        {
            get
            {
                return _jumpUrl;
            }
            set
            {
                _jumpUrl = value;
            }
        }

        /// <summary>
        /// Writes the fields in ascending tag order. Each string write passes an extra true
        /// argument that the int, long, struct and list writes do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(alertId, 0);
            _os.Write(anchorName, 1, true);
            _os.Write(gameId, 2);
            _os.Write(gameName, 3, true);
            _os.Write(gameIcon, 4, true);
            _os.Write(gameBrief, 5, true);
            _os.Write(gamePostStatus, 6);
            _os.Write(alertTimeS, 7);
            _os.Write(maxDelayTimeS, 8);
            // Each nested struct is handed to the stream as a whole, and that struct's own WriteTo
            // lays out its inner tags inside this field's tag.
            _os.Write(gameStyle, 9);
            _os.Write(activityStyle, 10);
            _os.Write(ardResourceInfo, 11);
            _os.Write(alertType, 12);
            _os.Write(detailUrl, 13, true);
            _os.Write(platform, 14, true);
            _os.Write(adrFileMd5, 15, true);
            _os.Write(joint, 16);
            _os.Write(gameResourceInfo, 17);
            _os.Write(tags, 18);
            _os.Write(giftCount, 19);
            _os.Write(iosGiftCount, 20);
            _os.Write(iosSta, 21);
            _os.Write(yybGid, 22);
            _os.Write(iosIeg, 23);
            _os.Write(alertBizKey, 24, true);
            // No field uses tag 25, so gameType follows alertBizKey at 26. ReadFrom skips the same
            // number, so the two methods stay aligned. A new field needs a tag not already used in
            // both methods.
            _os.Write(gameType, 26);
            _os.Write(traceId, 27, true);
            _os.Write(buttonText, 28, true);
            _os.Write(isCloudGameWhite, 29);
            _os.Write(alertBizKeyList, 30);
            _os.Write(introduce, 31, true);
            _os.Write(actionType, 32);
            _os.Write(entranceIcon, 33, true);
            _os.Write(cloudGamePcLink, 34, true);
            _os.Write(apkInfo, 35, true);
            _os.Write(isSimulater, 36);
            _os.Write(gameImgs, 37);
            _os.Write(actName, 38, true);
            _os.Write(actFullName, 39, true);
            _os.Write(jumpUrl, 40, true);
        }

        /// <summary>
        /// Each line gives Read the current value and the optional flag, then assigns back what it
        /// returns. A stream that ends at tag 37 therefore leaves actName, actFullName and jumpUrl
        /// at "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            alertId = _is.Read(alertId, 0, false);
            anchorName = _is.Read(anchorName, 1, false);
            gameId = _is.Read(gameId, 2, false);
            gameName = _is.Read(gameName, 3, false);
            gameIcon = _is.Read(gameIcon, 4, false);
            gameBrief = _is.Read(gameBrief, 5, false);
            gamePostStatus = _is.Read(gamePostStatus, 6, false);
            alertTimeS = _is.Read(alertTimeS, 7, false);
            maxDelayTimeS = _is.Read(maxDelayTimeS, 8, false);
            // The generic Read builds the nested struct through that type's ReadFrom. If tag 9 is
            // absent, gameStyle keeps whatever it held, which is null on a new instance.
            gameStyle = _is.Read<AnchorGameAlertStyle>(gameStyle, 9, false);
            activityStyle = _is.Read<AnchorActivityAlertStyle>(activityStyle, 10, false);
            ardResourceInfo = _is.Read<ArdResourceInfo>(ardResourceInfo, 11, false);
            alertType = _is.Read(alertType, 12, false);
            detailUrl = _is.Read(detailUrl, 13, false);
            platform = _is.Read(platform, 14, false);
            adrFileMd5 = _is.Read(adrFileMd5, 15, false);
            joint = _is.Read(joint, 16, false);
            gameResourceInfo = _is.Read<GameResourceInfo>(gameResourceInfo, 17, false);
            // The returned list is assigned back, so tags holds whatever Read yields for tag 18,
            // or its previous value when that tag is missing.
            tags = _is.Read<List<string>>(tags, 18, false);
            giftCount = _is.Read(giftCount, 19, false);
            iosGiftCount = _is.Read(iosGiftCount, 20, false);
            iosSta = _is.Read(iosSta, 21, false);
            yybGid = _is.Read(yybGid, 22, false);
            iosIeg = _is.Read(iosIeg, 23, false);
            alertBizKey = _is.Read(alertBizKey, 24, false);
            // Read here uses tag 26 to match WriteTo. Reading tag 25 instead would find nothing
            // and leave gameType at its fallback.
            gameType = _is.Read(gameType, 26, false);
            traceId = _is.Read(traceId, 27, false);
            buttonText = _is.Read(buttonText, 28, false);
            isCloudGameWhite = _is.Read(isCloudGameWhite, 29, false);
            alertBizKeyList = _is.Read<List<string>>(alertBizKeyList, 30, false);
            introduce = _is.Read(introduce, 31, false);
            actionType = _is.Read(actionType, 32, false);
            entranceIcon = _is.Read(entranceIcon, 33, false);
            cloudGamePcLink = _is.Read(cloudGamePcLink, 34, false);
            apkInfo = _is.Read(apkInfo, 35, false);
            isSimulater = _is.Read(isSimulater, 36, false);
            gameImgs = _is.Read<List<string>>(gameImgs, 37, false);
            actName = _is.Read(actName, 38, false);
            actFullName = _is.Read(actFullName, 39, false);
            jumpUrl = _is.Read(jumpUrl, 40, false);
        }

        /// <summary>
        /// Prints every field, including the nested structs and lists, labelled with its property
        /// name at the given indent level. The result goes into the builder for logging and is not
        /// used for transfer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(alertId, "alertId");
            _ds.Display(anchorName, "anchorName");
            _ds.Display(gameId, "gameId");
            _ds.Display(gameName, "gameName");
            _ds.Display(gameIcon, "gameIcon");
            _ds.Display(gameBrief, "gameBrief");
            _ds.Display(gamePostStatus, "gamePostStatus");
            _ds.Display(alertTimeS, "alertTimeS");
            _ds.Display(maxDelayTimeS, "maxDelayTimeS");
            _ds.Display(gameStyle, "gameStyle");
            _ds.Display(activityStyle, "activityStyle");
            _ds.Display(ardResourceInfo, "ardResourceInfo");
            _ds.Display(alertType, "alertType");
            _ds.Display(detailUrl, "detailUrl");
            _ds.Display(platform, "platform");
            _ds.Display(adrFileMd5, "adrFileMd5");
            _ds.Display(joint, "joint");
            _ds.Display(gameResourceInfo, "gameResourceInfo");
            _ds.Display(tags, "tags");
            _ds.Display(giftCount, "giftCount");
            _ds.Display(iosGiftCount, "iosGiftCount");
            _ds.Display(iosSta, "iosSta");
            _ds.Display(yybGid, "yybGid");
            _ds.Display(iosIeg, "iosIeg");
            _ds.Display(alertBizKey, "alertBizKey");
            _ds.Display(gameType, "gameType");
            _ds.Display(traceId, "traceId");
            _ds.Display(buttonText, "buttonText");
            _ds.Display(isCloudGameWhite, "isCloudGameWhite");
            _ds.Display(alertBizKeyList, "alertBizKeyList");
            _ds.Display(introduce, "introduce");
            _ds.Display(actionType, "actionType");
            _ds.Display(entranceIcon, "entranceIcon");
            _ds.Display(cloudGamePcLink, "cloudGamePcLink");
            _ds.Display(apkInfo, "apkInfo");
            _ds.Display(isSimulater, "isSimulater");
            _ds.Display(gameImgs, "gameImgs");
            _ds.Display(actName, "actName");
            _ds.Display(actFullName, "actFullName");
            _ds.Display(jumpUrl, "jumpUrl");
        }

        /// <summary>
        /// Seventeen string fields start as "", so a fresh instance returns an empty string rather
        /// than null from each string property. These initializers run before the constructor body
        /// even though they are declared last.
        /// </summary>
        private string _anchorName = "";
        private string _gameName = "";
        private string _gameIcon = "";
        private string _gameBrief = "";
        private string _detailUrl = "";
        private string _platform = "";
        private string _adrFileMd5 = "";
        private string _alertBizKey = "";
        private string _traceId = "";
        private string _buttonText = "";
        private string _introduce = "";
        private string _entranceIcon = "";
        private string _cloudGamePcLink = "";
        private string _apkInfo = "";
        private string _actName = "";
        private string _actFullName = "";
        private string _jumpUrl = "";
    }
}
