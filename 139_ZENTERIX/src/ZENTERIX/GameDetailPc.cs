using System.Collections.Generic;
using Wup.Jce;

namespace GameRecommend
{
    /// <summary>游戏详情</summary>
    public sealed class GameDetailPc : JceStruct
    {
        #region
        /// <summary>
        /// String fields start as "" and never null, so a fresh instance can be written without
        /// setting every string. The tags list and extInfo have no initializer and start out null.
        /// </summary>
        private long _gameId;
        private string _gameName = "";
        private string _logo = "";
        private string _mainPic = "";
        private string _gameIntro = "";
        private int _postStatus;
        private string _adrPackageName = "";
        private string _adrVersionName = "";
        private string _apkInfo = "";
        private string _actName = "";
        private int _isReserve;
        private string _xfCloudGameId = "";
        private string _gameBrief = "";
        private int _gameType;
        private int _showNum;
        private string _jumpUrl = "";
        #endregion
        public long gameId
        {
            get => _gameId;
            set => _gameId = value;
        }
        /// <summary>游戏名称</summary>
        public string gameName
        {
            get => _gameName;
            set => _gameName = value;
        }
        /// <summary>logo</summary>
        public string logo
        {
            get => _logo;
            set => _logo = value;
        }
        /// <summary>封面</summary>
        public string mainPic
        {
            get => _mainPic;
            set => _mainPic = value;
        }
        /// <summary>游戏介绍</summary>
        public string gameIntro
        {
            get => _gameIntro;
            set => _gameIntro = value;
        }
        public int postStatus
        {
            get => _postStatus;
            set => _postStatus = value;
        }
        public string adrPackageName
        {
            get => _adrPackageName;
            set => _adrPackageName = value;
        }
        public string adrVersionName
        {
            get => _adrVersionName;
            set => _adrVersionName = value;
        }
        public string apkInfo
        {
            get => _apkInfo;
            set => _apkInfo = value;
        }
        public List<string> tags { get; set; }
        public string actName
        {
            get => _actName;
            set => _actName = value;
        }
        public int isReserve
        {
            get => _isReserve;
            set => _isReserve = value;
        }
        public string xfCloudGameId
        {
            get => _xfCloudGameId;
            set => _xfCloudGameId = value;
        }
        public string gameBrief
        {
            get => _gameBrief;
            set => _gameBrief = value;
        }
        public int gameType
        {
            get => _gameType;
            set => _gameType = value;
        }
        public int showNum
        {
            get => _showNum;
            set => _showNum = value;
        }
        public string jumpUrl
        {
            get => _jumpUrl;
            set => _jumpUrl = value;
        }
        public GameDetailPcExt extInfo { get; set; }

        /// <summary>
        /// Each field is written under a fixed numeric tag, and the peer decodes by those numbers.
        /// Renumbering, reusing or retyping a tag breaks exchange with the server, even if the
        /// property names stay the same.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameId, 0);
            _os.Write(gameName, 1, true);
            _os.Write(logo, 2, true);
            _os.Write(mainPic, 3, true);
            _os.Write(gameIntro, 4, true);
            _os.Write(postStatus, 5);
            _os.Write(adrPackageName, 6, true);
            _os.Write(adrVersionName, 7, true);
            _os.Write(apkInfo, 8, true);
            _os.Write(tags, 9);
            _os.Write(actName, 10, true);
            _os.Write(isReserve, 11);
            _os.Write(xfCloudGameId, 12, true);
            _os.Write(gameBrief, 13, true);
            _os.Write(gameType, 14);
            _os.Write(showNum, 15);
            _os.Write(jumpUrl, 16, true);
            _os.Write(extInfo, 17);
        }

        /// <summary>
        /// Every read passes the field's current value with required set to false. A tag missing
        /// from the stream keeps that value, so an older or partial message still decodes. The tag
        /// numbers must match WriteTo one for one.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            gameId = _is.Read(gameId, 0, false);
            gameName = _is.Read(gameName, 1, false);
            logo = _is.Read(logo, 2, false);
            mainPic = _is.Read(mainPic, 3, false);
            gameIntro = _is.Read(gameIntro, 4, false);
            postStatus = _is.Read(postStatus, 5, false);
            adrPackageName = _is.Read(adrPackageName, 6, false);
            adrVersionName = _is.Read(adrVersionName, 7, false);
            apkInfo = _is.Read(apkInfo, 8, false);
            // The untyped result is cast back to the list type. The element type on the wire has
            // to be strings, or this cast fails at runtime.
            tags = (List<string>) _is.Read(tags, 9, false);
            actName = _is.Read(actName, 10, false);
            isReserve = _is.Read(isReserve, 11, false);
            xfCloudGameId = _is.Read(xfCloudGameId, 12, false);
            gameBrief = _is.Read(gameBrief, 13, false);
            gameType = _is.Read(gameType, 14, false);
            showNum = _is.Read(showNum, 15, false);
            jumpUrl = _is.Read(jumpUrl, 16, false);
            // The nested record is read at tag 17 and cast to GameDetailPcExt. Its own tags 0 to 2
            // are scoped inside this field, so they do not clash with this record's low tags.
            extInfo = (GameDetailPcExt) _is.Read(extInfo, 17, false);
        }

        /// <summary>
        /// Output follows the write order for easier comparison with the wire. Field labels here
        /// are plain text and do not affect encoding.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(gameId, "gameId");
            _jd.Display(gameName, "gameName");
            _jd.Display(logo, "logo");
            _jd.Display(mainPic, "mainPic");
            _jd.Display(gameIntro, "gameIntro");
            _jd.Display(postStatus, "postStatus");
            _jd.Display(adrPackageName, "adrPackageName");
            _jd.Display(adrVersionName, "adrVersionName");
            _jd.Display(apkInfo, "apkInfo");
            _jd.Display(tags, "tags");
            _jd.Display(actName, "actName");
            _jd.Display(isReserve, "isReserve");
            _jd.Display(xfCloudGameId, "xfCloudGameId");
            _jd.Display(gameBrief, "gameBrief");
            _jd.Display(gameType, "gameType");
            _jd.Display(showNum, "showNum");
            _jd.Display(jumpUrl, "jumpUrl");
            _jd.Display(extInfo, "extInfo");
        }
    }
}
