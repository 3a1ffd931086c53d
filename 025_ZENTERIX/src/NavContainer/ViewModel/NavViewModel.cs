/*
 * View model behind the left navigation bar. It exposes the game group list, the visibility flags
 * and the current game id for binding, and it turns clicks into page requests on the CenterInfo
 * message center plus click-report events. Init takes the group list from the saved configuration
 * or from the GameDefine defaults, loads the report tables, hides the bar when the launch source
 * contains "presenter", and starts a dynamic-config fetch. When the fetch returns a data hash that
 * differs from the saved one, the decoded list is persisted and replaces vGameData. The
 * constructor keeps iCurGameId in step with the live and room game ids that CenterInfo reports.
 */
using System;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using System.Windows;
using Zenterix.NavContainer.ViewModel;
using Zenterix.NavContainer.Ui;
using Zenterix.NavContainer.NavCfg;

namespace Zenterix.NavContainer.ViewModel
{
    public partial class NavViewModel: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// 推荐页按钮
        /// </summary>
        private PageNavRadio _HomePageNavRadioBtn = null;


        /// <summary>
        /// Starts at 2, but the constructor overwrites it at once with the live game id from
        /// CenterInfo.
        /// </summary>
        int _iCurGameId = 2;
        public int iCurGameId
        {
            set
            {
                // Set raises PropertyChanged only when the value actually changes, so repeating
                // the same id causes no rebinding.
                Set("iCurGameId", ref _iCurGameId, value);
            }
            get
            {
                return _iCurGameId;
            }
        }

        private static NavViewModel _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Creates one shared instance on first call. The second null check inside the lock stops
        /// two threads that both saw null from each constructing an instance and registering its
        /// handlers.
        /// </summary>
        public static NavViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new NavViewModel();
                    }
                }
            }
            return _instance;
        }

        MessageBus.Login.LoginProxy loginProxy = MessageBus.NetImpl.Impl.loginProxy;


       



        /// <summary>
        /// 构造
        /// </summary>
        public NavViewModel()
        {
            //初始化当前游戏id
            this.iCurGameId = global::MsgBus.CenterInfo.Instance().iCurLiveGameId;

            //设置事件
            _initAction();
        }



        /// <summary>
        /// 初始化消息响应
        /// </summary>
        void _initAction()
        {
            // Each time the live game id changes, it is copied into iCurGameId; any exception
            // thrown while reading it is ignored.
            global::MsgBus.CenterInfo.Instance().ActUpateLiveGameId += () =>
            {
                try
                {
                    iCurGameId = global::MsgBus.CenterInfo.Instance().iCurLiveGameId;
                }
                catch
                { }
            };

            // Handles room changes from the message center. When an audience member enters, the
            // current id is replaced by the room's game id. Leaving a room (bEnter false) leaves
            // the id unchanged.
            global::MsgBus.CenterInfo.Instance().Register(global::MsgBus.LocalCenterDefine.CENTER_NAV_ROOM_CHANGE, (o) =>
            {
                var m = o as global::MsgBus.LocalCenter.NotifyRoomChanged;
                if(o == null)
                {
                    return;
                }

                if(m.bAnchor)// 主播进入直播间,无视..
                {
                    return;
                }

                if(m.bEnter == true)// 进入房间直接使用信息的 游戏ID
                {
                    this.iCurGameId = global::MsgBus.CenterInfo.Instance().iRoomGameID;
                    // A room game id of 0 is stored as -999 instead, so iCurGameId is never left
                    // at 0 after entering a room.
                    if(this.iCurGameId == 0)
                    {
                        this.iCurGameId = -999;
                    }
                }
            });
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="homePageNavRadio"></param>
        public void Init(PageNavRadio homePageNavRadio)
        {
            _HomePageNavRadioBtn = homePageNavRadio;

            
            //获取左侧导航配置
            var navViewSetting = NavViewSetting.Instance();
            // Falls back to the built-in defaults when there is no saved configuration or it has
            // no groups. A saved list with at least one group is always used instead of the
            // defaults.
            if (navViewSetting.NavViewGameCfg == null || navViewSetting.NavViewGameCfg.vGroupList == null || navViewSetting.NavViewGameCfg.vGroupList.Count <= 0)
            {
                vGameData = GameDefine.InitGameData();
            }
            else
            {
                vGameData = GenerateGameListFromGameGroupList(navViewSetting.NavViewGameCfg.vGroupList);
            }

            //初始化游戏打点信息
            _dictId2ClickInfo = GameDefine.InitReportInfo();

            try
            {
                // Keys must equal the group sClassName values for category clicks to be reported.
                // Dictionary.Add throws on a key that is already present, so on a second Init call
                // the catch skips the visibility choice and the config fetch below.
                _vReportClassAllTagString.Add("网游竞技", "OnlineGame/All");
                _vReportClassAllTagString.Add("单机热游", "StandaloneHotgame/All"); 
                _vReportClassAllTagString.Add("娱乐天地", "Entertainment/All");
                _vReportClassAllTagString.Add("手游休闲", "MobileGame/All");

                string strSourceFrom = GetSourceFrom();
                // A missing file or a read error gives an empty string, which does not contain
                // "presenter", so the bar is shown in that case.
                if(strSourceFrom.Contains("presenter"))// 主播进入直播间
                {
                    this.bNavVisible = false;
                }
                else
                {
                    this.bNavVisible = true;
                }

                // Runs after the list has been chosen above, so any list that arrives with the
                // reply replaces it.
                FetchDynamicConfig();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 生成游戏分组列表
        /// </summary>
        /// <param name="vGroup"></param>
        /// <returns></returns>
        private ObservableCollection<vGame> GenerateGameListFromGameGroupList(List<GameGroup> vGroup)
        {
            ObservableCollection<vGame> vGameData = new ObservableCollection<vGame>();
            try
            {
                // If vGroup is null, or a group's vGameList is null, the exception is caught and
                // the groups built so far are returned.
                foreach (GameGroup gg in vGroup)
                {
                    vGame classOne = new vGame();
                    classOne.sClassName = gg.sName;
                    int iCurItemIndex = 0;
                    foreach (GameItem item in gg.vGameList)
                    {
                        // Items are added exactly as given and in the configuration's order, with
                        // no sorting or de-duplication.
                        classOne.vGameItems.Add(item);
                        ++iCurItemIndex;
                    }

                    vGameData.Add(classOne);
                }
                if(vGameData.Count > 0)
                {
                    // Only the first group hides its dividing line; the rest keep the vGame
                    // default.
                    vGameData[0].bShowDivdingLine = false;
                }
            }
            catch
            {
            }
            return vGameData;
        }

        #region 通用数据
        /// <summary>
        /// 获取sourcefrom统计信息
        /// </summary>
        /// <returns></returns>
        private string GetSourceFrom()
        {
            string uid = "";
            try
            {
                // The path is relative to the process working directory. If that directory lacks
                // Config\SourceFrom.xml, the method returns "".
                string navxml = Environment.CurrentDirectory + "\\Config\\SourceFrom.xml";
                if (System.IO.File.Exists(navxml))
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // With no resolver, any DTD or external entity that the file references is not
                    // fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(navxml);

                    // Only direct children of the root element are checked, and the first one
                    // named Source wins. Its inner text becomes the result.
                    foreach (System.Xml.XmlNode curXMLNode in doc.DocumentElement.ChildNodes)
                    {
                        if (curXMLNode.Name == "Source")
                        {
                            uid = curXMLNode.InnerText;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return uid;
        }
        /// <summary>
        /// 左侧导航是否显示
        /// </summary>
        bool _bNavVisible = true;
        /// <summary>
        /// Set to false by Init for presenter launches, and toggled by ExpandAndShrinkCommand.
        /// </summary>
        public bool bNavVisible
        {
            get
            {
                return _bNavVisible;
            }
            set
            {
                Set("bNavVisible", ref _bNavVisible, value);
            }
        }

        /// <summary>
        /// 右侧按钮是否显示
        /// </summary>
        bool _bBtnLayoutVisible = true;

        public bool bBtnLayoutVisible
        {
            get
            {
                return _bBtnLayoutVisible;
            }
            set
            {
                this.Set("bBtnLayoutVisible", ref _bBtnLayoutVisible, value);
            }
        }

        //左侧游戏列表
        private ObservableCollection<vGame> _vGameData = new ObservableCollection<vGame>();
        /// <summary>
        /// 左侧游戏列表
        /// </summary>
        public ObservableCollection<vGame> vGameData
        {
            get
            {
                return _vGameData;
            }
            set
            {
                // The list reaches the view by replacing the whole collection: Set raises
                // PropertyChanged for vGameData, and OnFetchDynamicConfigAction relies on that.
                this.Set("vGameData", ref _vGameData, value);
            }
        }
        #endregion

        #region 左侧导航栏点击事件
        /// <summary>
        /// 首页导航点击时间
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _homePageCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand HomePageCommand
        {
            get
            {
                // Each command is built on first access and then cached, so every binding reuses
                // the same instance.
                return _homePageCommand ?? (_homePageCommand = new GalaSoft.MvvmLight.Command.RelayCommand(
                    () =>
                    {
                        global::MsgBus.CenterInfo.Instance().CommHomePage();
                        //打点
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LeftColumn/Homepage" });
                    }
                    ));
            }
        }
        /// <summary>
        /// 所有直播命令
        /// </summary>
        private RelayCommand _livePageCommand;
        public RelayCommand LivePageCommand
        {
            get
            {
                return _livePageCommand ?? (_livePageCommand = new RelayCommand(() =>
                {
                    // Game id 0 requests the all-lives page.
                    global::MsgBus.CenterInfo.Instance().CommLives(0, "全部直播");

                    //打点
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LeftColumn/AllLive" });
                }
                    ));
            }
        }
        /// <summary>
        /// 官方赛事命令
        /// </summary>
        private RelayCommand _competitionPageCommand;
        public RelayCommand CompetitionPageCommand
        {
            get
            {
                return _competitionPageCommand ?? (_competitionPageCommand = new RelayCommand(() =>
                {
                    global::MsgBus.CenterInfo.Instance().CommMatch();

                    //打点
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LeftColumn/Match" });
                }));
            }
        }

        /// <summary>
        /// 游戏点击事件 -->前往特定游戏直播间
        /// </summary>
        private RelayCommand<object> _gameItemCommand;
        /// <summary>
        /// 游戏点击事件 -->前往特定游戏直播间
        /// </summary>
        public RelayCommand<object> GameItemCommand
        {
            get
            {
                // Expects a GameItem; any other parameter, or null, is ignored.
                return _gameItemCommand ?? (_gameItemCommand = new RelayCommand<object>(o =>
                {
                    var item = o as GameItem;
                    if(item == null)
                    {
                        return;
                    }

                    // GoView is posted before either branch, so every accepted click sends it
                    // first.
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdPage.GoView() { });
                    // Id 0 marks a whole-category entry: it opens the category page for sClassName
                    // and reports Audience/LeftColumn/ plus that class's tag, for example
                    // OnlineGame/All for the first default group name. Any other id opens that
                    // game's live list and reports the key from _dictId2ClickInfo, skipping the
                    // report for unmapped ids such as 862.
                    if(item.iGameId == 0)
                    {
                        global::MsgBus.CenterInfo.Instance().CommClass(item.sClassName);
                        if (_vReportClassAllTagString.ContainsKey(item.sClassName))
                        {
                            string _clickTag = String.Format("Audience/LeftColumn/{0}", _vReportClassAllTagString[item.sClassName]);
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = _clickTag });
                        }
                    }
                    else
                    {
                        global::MsgBus.CenterInfo.Instance().CommLives(item.iGameId, item.sGameName);

                        if (_dictId2ClickInfo.ContainsKey(item.iGameId))
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = _dictId2ClickInfo[item.iGameId] });
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// 全部分类命令
        /// </summary>
        private RelayCommand _classPageCommand;
        public RelayCommand ClassPageCommand
        {
            get
            {
                return _classPageCommand ?? (_classPageCommand = new RelayCommand(() =>
                {
                    // An empty class name requests the full category page. Both a page-show event
                    // and a click event are posted.
                    global::MsgBus.CenterInfo.Instance().CommClass("");

                    //打点
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ReportEvent() { sEventKey = "Show/Audience/AllCategoriesPage" });
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LeftColumn/AllCategories" });
                }
                    ));
            }
        }

        /// <summary>
        /// 全部游戏-游戏分类 分类大命令
        /// </summary>
        RelayCommand<object> _AllGameClassItemCommand;
        /// <summary>
        /// 全部游戏分页大类命令
        /// </summary>
        public RelayCommand<object> AllGameClassItemCommand
        {
            get
            {
                return _AllGameClassItemCommand ?? (_AllGameClassItemCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        var game = obj as vGame;
                        // A null parameter or an empty class name causes neither navigation nor a
                        // report.
                        if(null == game || game.sClassName.Length <=0)
                        {
                            return;
                        }
                        global::MsgBus.CenterInfo.Instance().CommClass(game.sClassName);
                        if (_vReportClassAllTagString.ContainsKey(game.sClassName))
                        {
                            // For the fourth default group name, this posts
                            // Audience/LeftColumn/MobileGame/All.
                            string _clickTag = String.Format("Audience/LeftColumn/{0}", _vReportClassAllTagString[game.sClassName]);
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = _clickTag });
                        }
                    }
                ));
            }
        }
        /// <summary>
        /// 折叠左侧展示命令
        /// </summary>
        RelayCommand<object> _expandAndShrinkCommand;
        /// <summary>
        /// 折叠左侧展示命令
        /// </summary>
        public RelayCommand<object> ExpandAndShrinkCommand
        {
            get
            {
                return _expandAndShrinkCommand ?? (_expandAndShrinkCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        try
                        {
                            // The parameter's text must parse as an int. 1 collapses the bar and
                            // any other number expands it. Null or non-numeric input throws, is
                            // caught, and leaves everything unchanged.
                            if (int.Parse(obj.ToString()) == 1)
                            {
                                this.bNavVisible = false;
                                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LiveRoom/CloseLeftNavigation" });
                            }
                            else
                            {
                                this.bNavVisible = true;
                                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LiveRoom/OpenLeftNavigation" });
                            }
                            // Runs after either branch, so the stored setting and the
                            // NavChangedNotice both carry the new value.
                            NavViewSetting.Instance().bShowNavViewInWatchFarme = bNavVisible;
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdWin.NavChangedNotice() { NavVisible = bNavVisible });
                        }
                        catch (Exception)
                        {
                        }
                    }
                ));
            }
        }
        #endregion

        /// <summary>
        /// Replaced in Init by the result of GameDefine.InitReportInfo.
        /// </summary>
        Dictionary<int, string> _dictId2ClickInfo = new Dictionary<int, string>();

        /// <summary>
        /// Maps a class name to a report suffix. It is filled in Init and prefixed with
        /// Audience/LeftColumn/ when a category is clicked.
        /// </summary>
        Dictionary<string, string> _vReportClassAllTagString = new Dictionary<string, string>();


        #region 动态数据获取

        /// <summary>
        /// 获取配置信息
        /// </summary>
        private void FetchDynamicConfig()
        {
            try
            {
                var req = new MessageBus.CmdNet.ReqDynamicConfig();
                req.condition = new Dictionary<string, string>();
                // Asks only for the PCNavCfg configuration; the reply arrives through
                // OnFetchDynamicConfigAction.
                req.condition.Add("PCNavCfg", "1");
                req.callBack += OnFetchDynamicConfigAction;

                MessageBus.NetImpl.Impl.GetDynamicConfig(req);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 收到配置信息
        /// </summary>
        /// <param name="configs"></param>
        private void OnFetchDynamicConfigAction(Dictionary<string, string> configs)
        {
            try
            {
                // A null or empty reply keeps the current list.
                if (configs == null || configs.Count <= 0)
                {
                    return;
                }
                // Nothing is read without the hash key. The data is decoded only when the hash
                // differs from the one saved with the current list, so an unchanged list is not
                // parsed again.
                if (configs.ContainsKey("PCNavCfgDataMd5"))
                {
                    //获取左侧导航配置
                    var navViewSetting = NavViewSetting.Instance();
                    string md5 = configs["PCNavCfgDataMd5"];
                    if (navViewSetting.sNavGameListCfgDataMd5 != md5)
                    {
                        if (configs.ContainsKey("PCNavCfgData"))
                        {
                            var tarsCfgData = configs["PCNavCfgData"];
                            // Turns the Base64 text into bytes, then decodes those bytes into a
                            // NavViewCfg with Jce. Bad Base64 or a broken stream throws and is
                            // caught, leaving both the list and the saved hash untouched.
                            var consumeByte = Convert.FromBase64String(tarsCfgData);
                            Wup.Jce.JceInputStream _is = new Wup.Jce.JceInputStream(consumeByte);
                            var guiNavCfg = new Zenterix.NavContainer.NavCfg.NavViewCfg();
            
                            guiNavCfg.ReadFrom(_is);
                            // A reply with no groups is ignored, so the bar is never replaced by
                            // an empty list.
                            if (guiNavCfg.vGroupList != null && guiNavCfg.vGroupList.Count>0)
                            {
                                //持久化
                                navViewSetting.NavViewGameCfg = guiNavCfg;
                                // The hash is stored only after a successful, non-empty decode, so
                                // the next fetch decodes the data again after a failed or empty
                                // one.
                                navViewSetting.sNavGameListCfgDataMd5 = md5;
                                navViewSetting.SaveSettingsToFile();

                                //生成左侧导航栏列表
                                var vNavViewGameCfg = GenerateGameListFromGameGroupList(guiNavCfg.vGroupList);

                                // Replaces the displayed list through the vGameData setter.
                                vGameData = vNavViewGameCfg;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

    }
}
