/*
 * Holds nineteen scalar fields as a JCE struct: five ints and fourteen strings on contiguous tags
 * 0 through 18, with no lists or nested structs. WriteTo sends every field. ReadFrom reads each
 * field as optional, so a partial payload leaves the rest at their current values. Display prints
 * the fields in the same tag order. The int fields whose doc comments list codes are stored as
 * plain ints, so no range is checked on set, write or read.
 */
using Wup.Jce;

namespace GameRelease
{
    /// <summary>
    /// 预下载弹窗信息
    /// </summary>
    public sealed class HandleAlertInfo : JceStruct
    {
        #region
        private int _custom;
        private int _fontMode;
        /// <summary>
        /// All fourteen string backing fields start empty rather than null. The setters accept any
        /// value, null included.
        /// </summary>
        private string _alertBgImg = "";
        private string _btnBgImg = "";
        private string _actionTxt = "";
        private string _gameUrl = "";
        /// <summary>
        /// _actionType starts at 0, which is not one of the codes 1 and 2 listed for actionType.
        /// Consumers see 0 until a value is set or read. The other int fields also start at 0.
        /// </summary>
        private int _actionType;
        private string _actName = "";
        private string _actFullName = "";
        private string _jumpUrl = "";
        private string _apkInfo = "";
        private string _authInfo = "";
        private string _cloudGamePcLink = "";
        private string _viewUrl = "";
        /// <summary>
        /// _isSimulater and _queryRandomTime also default to 0. queryRandomTime is carried as a
        /// bare int, and nothing in this struct converts or randomises it.
        /// </summary>
        private int _isSimulater;
        private int _queryRandomTime;
        private string _entranceTxt = "";
        private string _alertTag = "";
        private string _traceId = "";
        #endregion
        /// <summary>是否是定制包（0不是，1是）</summary>
        public int custom
        {
            get => _custom;
            set => _custom = value;
        }
        /// <summary>字体模式（0华文黑体，1方正大黑，2汉仪菱心，3汉仪丫丫）</summary>
        public int fontMode
        {
            get => _fontMode;
            set => _fontMode = value;
        }
        /// <summary>预下载弹窗背景图_2082年1月7日迭代变成游戏背景图</summary>
        public string alertBgImg
        {
            get => _alertBgImg;
            set => _alertBgImg = value;
        }
        /// <summary>按钮背景图</summary>
        public string btnBgImg
        {
            get => _btnBgImg;
            set => _btnBgImg = value;
        }
        /// <summary>按钮文案</summary>
        public string actionTxt
        {
            get => _actionTxt;
            set => _actionTxt = value;
        }
        /// <summary>点击按钮跳转的链接</summary>
        public string gameUrl
        {
            get => _gameUrl;
            set => _gameUrl = value;
        }
        /// <summary>点击按钮行为类型(1:下载,2:拉起)</summary>
        public int actionType
        {
            get => _actionType;
            set => _actionType = value;
        }
        /// <summary>skin包游戏名</summary>
        public string actName
        {
            get => _actName;
            set => _actName = value;
        }
        /// <summary>非skin游戏全名，例com.bilibili.bilibilil</summary>
        public string actFullName
        {
            get => _actFullName;
            set => _actFullName = value;
        }
        /// <summary>非skin跳转游戏url</summary>
        public string jumpUrl
        {
            get => _jumpUrl;
            set => _jumpUrl = value;
        }
        /// <summary>skin跳转游戏的参数（版本信息前面及活动页后面）</summary>
        public string apkInfo
        {
            get => _apkInfo;
            set => _apkInfo = value;
        }
        /// <summary>skin跳转游戏的其他参数</summary>
        public string authInfo
        {
            get => _authInfo;
            set => _authInfo = value;
        }
        /// <summary>skin包游戏的pcLink链接</summary>
        public string cloudGamePcLink
        {
            get => _cloudGamePcLink;
            set => _cloudGamePcLink = value;
        }
        /// <summary>游戏详情页链接</summary>
        public string viewUrl
        {
            get => _viewUrl;
            set => _viewUrl = value;
        }
        /// <summary>是否是模拟器 1是模拟器，0是非模拟器</summary>
        public int isSimulater
        {
            get => _isSimulater;
            set => _isSimulater = value;
        }
        /// <summary>下次请求随机时间</summary>
        public int queryRandomTime
        {
            get => _queryRandomTime;
            set => _queryRandomTime = value;
        }
        /// <summary>弹窗入口文案</summary>
        public string entranceTxt
        {
            get => _entranceTxt;
            set => _entranceTxt = value;
        }
        /// <summary>弹窗上的标签(即包说明是官方包，云游戏或其他渠道包名）</summary>
        public string alertTag
        {
            get => _alertTag;
            set => _alertTag = value;
        }
        /// <summary>
        /// 全链路
        /// </summary>
        public string traceId
        {
            get => _traceId;
            set => _traceId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Writes run in tag order, 0 to 18. The ints use the two-argument Write, and every
            // string passes the extra true argument.
            _os.Write(custom, 0);
            _os.Write(fontMode, 1);
            _os.Write(alertBgImg, 2, true);
            _os.Write(btnBgImg, 3, true);
            _os.Write(actionTxt, 4, true);
            _os.Write(gameUrl, 5, true);
            _os.Write(actionType, 6);
            _os.Write(actName, 7, true);
            _os.Write(actFullName, 8, true);
            _os.Write(jumpUrl, 9, true);
            _os.Write(apkInfo, 10, true);
            _os.Write(authInfo, 11, true);
            _os.Write(cloudGamePcLink, 12, true);
            _os.Write(viewUrl, 13, true);
            _os.Write(isSimulater, 14);
            // queryRandomTime goes out unchanged under tag 15. Any randomising happens outside
            // this struct.
            _os.Write(queryRandomTime, 15);
            _os.Write(entranceTxt, 16, true);
            _os.Write(alertTag, 17, true);
            _os.Write(traceId, 18, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value with the required flag false, so an absent tag
            // leaves the property as it was. For example, custom stays 0 on a fresh instance if
            // tag 0 is missing.
            custom = _is.Read(custom, 0, false);
            fontMode = _is.Read(fontMode, 1, false);
            alertBgImg = _is.Read(alertBgImg, 2, false);
            btnBgImg = _is.Read(btnBgImg, 3, false);
            actionTxt = _is.Read(actionTxt, 4, false);
            gameUrl = _is.Read(gameUrl, 5, false);
            // actionType is read as an int with no check against the listed codes, so an unlisted
            // value such as 3 is stored as it is.
            actionType = _is.Read(actionType, 6, false);
            actName = _is.Read(actName, 7, false);
            actFullName = _is.Read(actFullName, 8, false);
            jumpUrl = _is.Read(jumpUrl, 9, false);
            apkInfo = _is.Read(apkInfo, 10, false);
            authInfo = _is.Read(authInfo, 11, false);
            cloudGamePcLink = _is.Read(cloudGamePcLink, 12, false);
            viewUrl = _is.Read(viewUrl, 13, false);
            // isSimulater is likewise stored as any int, not only 0 or 1.
            isSimulater = _is.Read(isSimulater, 14, false);
            queryRandomTime = _is.Read(queryRandomTime, 15, false);
            entranceTxt = _is.Read(entranceTxt, 16, false);
            alertTag = _is.Read(alertTag, 17, false);
            // A new field needs the same new tag in both WriteTo and ReadFrom. Reusing any of 0 to
            // 18 would collide with an existing field.
            traceId = _is.Read(traceId, 18, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Labels each of the nineteen fields with its property name, in the same order as the
            // tags.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(custom, "custom");
            _jd.Display(fontMode, "fontMode");
            _jd.Display(alertBgImg, "alertBgImg");
            _jd.Display(btnBgImg, "btnBgImg");
            _jd.Display(actionTxt, "actionTxt");
            _jd.Display(gameUrl, "gameUrl");
            _jd.Display(actionType, "actionType");
            _jd.Display(actName, "actName");
            _jd.Display(actFullName, "actFullName");
            _jd.Display(jumpUrl, "jumpUrl");
            _jd.Display(apkInfo, "apkInfo");
            _jd.Display(authInfo, "authInfo");
            _jd.Display(cloudGamePcLink, "cloudGamePcLink");
            _jd.Display(viewUrl, "viewUrl");
            _jd.Display(isSimulater, "isSimulater");
            _jd.Display(queryRandomTime, "queryRandomTime");
            _jd.Display(entranceTxt, "entranceTxt");
            _jd.Display(alertTag, "alertTag");
            _jd.Display(traceId, "traceId");
        }

    }

}
