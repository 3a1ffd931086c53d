/*
 * Holds a short record of one reservable game, with its Android package, version and download
 * details, as a tagged Jce struct. WriteTo, ReadFrom and Display go through the same 23 fields in
 * the same order, using tags 0 to 24 with 18 and 23 unused. ReadFrom passes false for required and
 * each property's current value, so input missing a field leaves that property as it was: 0 or the
 * empty string on a new object. Any change to a field must be made in all three methods under the
 * same tag.
 */
#nullable enable

using System.Text;
using Wup.Jce;

namespace GameRelease
{
    /// <summary>
    /// Every property wraps a private field initialized to 0 or the empty string, so a new instance
    /// encodes without nulls unless a caller assigns one.
    /// </summary>
    public sealed class GameReserveSimpleInfo : JceStruct
    {
        private int _gameId = 0;
        public int gameId
        {
            get => _gameId;
            set => _gameId = value;
        }

        private string _gameName = "";
        public string gameName
        {
            get => _gameName;
            set => _gameName = value;
        }

        private string _gameIcon = "";
        public string gameIcon
        {
            get => _gameIcon;
            set => _gameIcon = value;
        }

        private int _postStatus = 0;
        public int postStatus
        {
            get => _postStatus;
            set => _postStatus = value;
        }

        private int _isReserveWifi = 0;
        public int isReserveWifi
        {
            get => _isReserveWifi;
            set => _isReserveWifi = value;
        }

        private int _joint = 0;
        public int joint
        {
            get => _joint;
            set => _joint = value;
        }

        private int _status = 0;
        public int status
        {
            get => _status;
            set => _status = value;
        }

        private int _appId = 0;
        public int appId
        {
            get => _appId;
            set => _appId = value;
        }

        /// <summary>
        /// Encoded as a long at tag 8, while gameId is an int at tag 0. They are separate tags, and
        /// nothing here converts one into the other.
        /// </summary>
        private long _baseGameId = 0;
        public long baseGameId
        {
            get => _baseGameId;
            set => _baseGameId = value;
        }

        private string _fromId = "";
        public string fromId
        {
            get => _fromId;
            set => _fromId = value;
        }

        private int _area = 0;
        public int area
        {
            get => _area;
            set => _area = value;
        }

        private string _adrPackageName = "";
        public string adrPackageName
        {
            get => _adrPackageName;
            set => _adrPackageName = value;
        }

        private string _adrDownloadUrl = "";
        public string adrDownloadUrl
        {
            get => _adrDownloadUrl;
            set => _adrDownloadUrl = value;
        }

        private string _adrVersion = "";
        public string adrVersion
        {
            get => _adrVersion;
            set => _adrVersion = value;
        }

        private long _adrVersionCode = 0;
        public long adrVersionCode
        {
            get => _adrVersionCode;
            set => _adrVersionCode = value;
        }

        private string _gameBrief = "";
        public string gameBrief
        {
            get => _gameBrief;
            set => _gameBrief = value;
        }

        private string _dlWndContent = "";
        public string dlWndContent
        {
            get => _dlWndContent;
            set => _dlWndContent = value;
        }

        private string _adrFileMd5 = "";
        public string adrFileMd5
        {
            get => _adrFileMd5;
            set => _adrFileMd5 = value;
        }

        private string _curFromId = "";
        public string curFromId
        {
            get => _curFromId;
            set => _curFromId = value;
        }

        /// <summary>
        /// The file size travels as text, unlike the numeric adrVersionCode. This struct does no
        /// parsing or unit handling and passes on whatever string the sender wrote.
        /// </summary>
        private string _adrFileSize = "";
        public string adrFileSize
        {
            get => _adrFileSize;
            set => _adrFileSize = value;
        }

        /// <summary>
        /// Here channelId is a long at tag 21. GameReserveReq carries a string channelId at tag 10,
        /// so the two structs do not share a layout for this field.
        /// </summary>
        private long _channelId = 0;
        public long channelId
        {
            get => _channelId;
            set => _channelId = value;
        }

        private long _anchorId = 0;
        public long anchorId
        {
            get => _anchorId;
            set => _anchorId = value;
        }

        /// <summary>
        /// Kept as a raw string. Nothing in this struct parses or checks it as JSON, so malformed
        /// text is encoded and decoded unchanged.
        /// </summary>
        private string _pcGameInfoJson = "";
        public string pcGameInfoJson
        {
            get => _pcGameInfoJson;
            set => _pcGameInfoJson = value;
        }

        /// <summary>
        /// Writes in ascending tag order, and each property keeps the tag it has in ReadFrom.
        /// Moving a property to another tag breaks decoding on any peer that expects the old
        /// number.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.gameId, 0);
            _os.Write(this.gameName, 1, true);
            _os.Write(this.gameIcon, 2, true);
            _os.Write(this.postStatus, 3);
            _os.Write(this.isReserveWifi, 4);
            _os.Write(this.joint, 5);
            _os.Write(this.status, 6);
            _os.Write(this.appId, 7);
            _os.Write(this.baseGameId, 8);
            _os.Write(this.fromId, 9, true);
            _os.Write(this.area, 10);
            _os.Write(this.adrPackageName, 11, true);
            _os.Write(this.adrDownloadUrl, 12, true);
            _os.Write(this.adrVersion, 13, true);
            _os.Write(this.adrVersionCode, 14);
            _os.Write(this.gameBrief, 15, true);
            _os.Write(this.dlWndContent, 16, true);
            _os.Write(this.adrFileMd5, 17, true);
            // Tag 18 is skipped between adrFileMd5 at 17 and curFromId at 19.
            _os.Write(this.curFromId, 19, true);
            _os.Write(this.adrFileSize, 20, true);
            _os.Write(this.channelId, 21);
            _os.Write(this.anchorId, 22);
            // Tag 23 is skipped, so pcGameInfoJson sits at 24 right after anchorId at 22.
            _os.Write(this.pcGameInfoJson, 24, true);
        }

        /// <summary>
        /// Reads the tags in the same ascending order they are written. Each read falls back to the
        /// property's current value when its tag is absent, so decoding an older message that stops
        /// at tag 17 leaves curFromId, adrFileSize, channelId, anchorId and pcGameInfoJson at their
        /// defaults.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.gameId = _is.Read(this.gameId, 0, false);
            this.gameName = _is.Read(this.gameName, 1, false);
            this.gameIcon = _is.Read(this.gameIcon, 2, false);
            this.postStatus = _is.Read(this.postStatus, 3, false);
            this.isReserveWifi = _is.Read(this.isReserveWifi, 4, false);
            this.joint = _is.Read(this.joint, 5, false);
            this.status = _is.Read(this.status, 6, false);
            this.appId = _is.Read(this.appId, 7, false);
            this.baseGameId = _is.Read(this.baseGameId, 8, false);
            this.fromId = _is.Read(this.fromId, 9, false);
            this.area = _is.Read(this.area, 10, false);
            this.adrPackageName = _is.Read(this.adrPackageName, 11, false);
            this.adrDownloadUrl = _is.Read(this.adrDownloadUrl, 12, false);
            this.adrVersion = _is.Read(this.adrVersion, 13, false);
            this.adrVersionCode = _is.Read(this.adrVersionCode, 14, false);
            this.gameBrief = _is.Read(this.gameBrief, 15, false);
            this.dlWndContent = _is.Read(this.dlWndContent, 16, false);
            this.adrFileMd5 = _is.Read(this.adrFileMd5, 17, false);
            this.curFromId = _is.Read(this.curFromId, 19, false);
            this.adrFileSize = _is.Read(this.adrFileSize, 20, false);
            this.channelId = _is.Read(this.channelId, 21, false);
            this.anchorId = _is.Read(this.anchorId, 22, false);
            this.pcGameInfoJson = _is.Read(this.pcGameInfoJson, 24, false);
        }

        /// <summary>
        /// Prints all 23 fields by name at the given nesting level, in the same order as the tags,
        /// for text dumps only.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {

            var jd = new JceDisplayer(_os, _level);

            jd.Display(this.gameId, "gameId");
            jd.Display(this.gameName, "gameName");
            jd.Display(this.gameIcon, "gameIcon");
            jd.Display(this.postStatus, "postStatus");
            jd.Display(this.isReserveWifi, "isReserveWifi");
            jd.Display(this.joint, "joint");
            jd.Display(this.status, "status");
            jd.Display(this.appId, "appId");
            jd.Display(this.baseGameId, "baseGameId");
            jd.Display(this.fromId, "fromId");
            jd.Display(this.area, "area");
            jd.Display(this.adrPackageName, "adrPackageName");
            jd.Display(this.adrDownloadUrl, "adrDownloadUrl");
            jd.Display(this.adrVersion, "adrVersion");
            jd.Display(this.adrVersionCode, "adrVersionCode");
            jd.Display(this.gameBrief, "gameBrief");
            jd.Display(this.dlWndContent, "dlWndContent");
            jd.Display(this.adrFileMd5, "adrFileMd5");
            jd.Display(this.curFromId, "curFromId");
            jd.Display(this.adrFileSize, "adrFileSize");
            jd.Display(this.channelId, "channelId");
            jd.Display(this.anchorId, "anchorId");
            jd.Display(this.pcGameInfoJson, "pcGameInfoJson");
        }

    }
}
