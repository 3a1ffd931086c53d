using Wup.Jce;
using System.Collections.Generic;

namespace GameRecommend
{
    /// <summary>
    /// PC游戏首页传参，所有字段冗余
    /// </summary>
    public sealed class PcHomePageHotGameInfo : JceStruct
    {
        /// <summary>
        /// Several fields mirror GameDetailPc, but they sit under different tag numbers. Values
        /// cannot be copied across at the wire level by tag, only by property.
        /// </summary>
        private long _gameId;
        private string _gameName = "";
        private string _mainPicUrl = "";
        private string _adrPackageName = "";
        private string _adrVersionName = "";
        private string _logo = "";
        private string _apkInfo = "";
        private string _actName = "";
        private int _isReserve;
        private int _postStatus;
        private string _jumpUrl = "";
        private int _gameType;
        private int _showNum;

        public long gameId
        {
            get => _gameId;
            set => _gameId = value;
        }

        public string gameName
        {
            get => _gameName;
            set => _gameName = value;
        }

        public string mainPicUrl
        {
            get => _mainPicUrl;
            set => _mainPicUrl = value;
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

        public string logo
        {
            get => _logo;
            set => _logo = value;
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

        public int postStatus
        {
            get => _postStatus;
            set => _postStatus = value;
        }

        public string jumpUrl
        {
            get => _jumpUrl;
            set => _jumpUrl = value;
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

        /// <summary>
        /// Tags 2, 4, 5 and 6 are skipped on purpose in this layout. New fields must not take those
        /// numbers unless the server uses them for the same type. mainPicUrl sits at 3, while the
        /// matching cover field in GameDetailPc is mainPic at 3 with a different name.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameId, 0);
            _os.Write(gameName, 1, true);
            _os.Write(mainPicUrl, 3, true);
            _os.Write(adrPackageName, 7, true);
            _os.Write(adrVersionName, 8, true);
            _os.Write(logo, 9, true);
            _os.Write(apkInfo, 10, true);
            _os.Write(tags, 11);
            _os.Write(actName, 12, true);
            _os.Write(isReserve, 13);
            _os.Write(postStatus, 14);
            _os.Write(jumpUrl, 15, true);
            _os.Write(gameType, 16);
            _os.Write(showNum, 17);
        }


        /// <summary>
        /// Reads use the same sparse tag set as WriteTo. A missing tag keeps the current value,
        /// which for a new instance is 0 or "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            gameId = _is.Read(gameId, 0, false);
            gameName = _is.Read(gameName, 1, false);
            mainPicUrl = _is.Read(mainPicUrl, 3, false);
            adrPackageName = _is.Read(adrPackageName, 7, false);
            adrVersionName = _is.Read(adrVersionName, 8, false);
            logo = _is.Read(logo, 9, false);
            apkInfo = _is.Read(apkInfo, 10, false);
            // tags has no initializer, so it stays null when tag 11 is absent and the instance is
            // new.
            tags = (List<string>) _is.Read(tags, 11, false);
            actName = _is.Read(actName, 12, false);
            isReserve = _is.Read(isReserve, 13, false);
            postStatus = _is.Read(postStatus, 14, false);
            jumpUrl = _is.Read(jumpUrl, 15, false);
            gameType = _is.Read(gameType, 16, false);
            showNum = _is.Read(showNum, 17, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(gameId, "gameId");
            _jd.Display(gameName, "gameName");
            _jd.Display(mainPicUrl, "mainPicUrl");
            _jd.Display(adrPackageName, "adrPackageName");
            _jd.Display(adrVersionName, "adrVersionName");
            _jd.Display(logo, "logo");
            _jd.Display(apkInfo, "apkInfo");
            _jd.Display(tags, "tags");
            _jd.Display(actName, "actName");
            _jd.Display(isReserve, "isReserve");
            _jd.Display(postStatus, "postStatus");
            _jd.Display(jumpUrl, "jumpUrl");
            _jd.Display(gameType, "gameType");
            _jd.Display(showNum, "showNum");
        }
    }
}
