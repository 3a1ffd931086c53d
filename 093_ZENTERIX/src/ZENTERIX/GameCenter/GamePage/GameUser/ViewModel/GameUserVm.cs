/*
 * Single shared view model for the game user area, which has two tabs: my games and reserved
 * games. InitGameUserEntryLayoutPage takes a page request, creates the matching page on the UI
 * thread the first time, and sets TabPageType and CurTabId. Each page's Visibility is bound to
 * TabPageType, so changing that number switches the visible page. Pages are added to the grid of
 * the layout stored by InitGameUserEntryLayout, so that layout must be set before the first page
 * request. The tab commands post a page request through GamePageVm when the tab differs from
 * CurTabId, and they report each click.
 */
using BelvaTra.UI;
using Zenterix.GameCenter.Model;
using System;
using BelvaTra.UI.Converter;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.ViewModels;
using System.Text;
using Zenterix.GameCenter.GamePage.ViewModel;
using System.Windows;
using Zenterix.GameCenter.GamePage.GameUser.Page;
using System.Windows.Data;


namespace Zenterix.GameCenter.GamePage.GameUser.ViewModel
{
    public class GameUserVm : ViewModelBase
    {

        #region 成员变量

        /// <summary>
        /// Tab ids are compared with EnterGameCenterPage.PageType and stored in CurTabId; the page
        /// types below are the values TabPageType takes, one per page.
        /// </summary>
        private const int MyGameTabId = -2001;
        private const int ReserveGameTabId = -2002;
        private const int MyGamePageType = 102;
        private const int ReserveGamePageType = 103;

        private GameUserEntryLayout _gameUserEntryLayout = null;
        private MyGamePage _myGamePage = null;
        private GameReservePage _gameReservePage = null;

        #endregion


        #region 构造函数
        public GameUserVm()
        {
        }


        private static readonly Lazy<GameUserVm> Lazy = new Lazy<GameUserVm>(() =>
        {
            return new GameUserVm();
        });
        #endregion


        public static GameUserVm Instance
        {
            get
            {
                return Lazy.Value;
            }
        }


        /// <summary>
        /// 刷新游戏专区
        /// </summary>
        public void RefreshGameUserPage()
        {
            // Only the reserve tab is refreshed, with false as the argument, while
            // InitGameUserEntryLayoutPage passes true when a request asks for a refresh.
            if (TabPageType == ReserveGamePageType)
            {
                GamesManager.Instance.GameReserver.GetMyReservedGamesList(false);
            }
        }

        #region Layout公共属性

        /// <summary>
        /// Starts at the my-games page type, so the my-games page is the selected one before any
        /// request arrives.
        /// </summary>
        private int _tabPageType = MyGamePageType;
        public int TabPageType
        {
            get => _tabPageType;
            set => SetProperty(ref _tabPageType, value);
        }
        #endregion


        public void InitGameUserEntryLayout(GameUserEntryLayout layout)
        {
            _gameUserEntryLayout = layout;
        }


        #region 懒加载
        private void InitMyGamePage()
        {
            // The null check is done twice. This outer check avoids queueing work once the page
            // exists. The check inside the queued action stops a second page from being built when
            // two calls queue before the first one runs.
            if (_myGamePage == null)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_myGamePage == null)
                        {
                            int pageType = MyGamePageType;
                            _myGamePage = new MyGamePage();
                            var binding = GetPageDynamicBinding(pageType);
                            // The one-way binding makes this page follow TabPageType, compared
                            // against its own page type through EqualToVisibility.
                            _myGamePage.SetBinding(UIElement.VisibilityProperty, binding);
                            var layout = _gameUserEntryLayout;
                            // With no layout, the page stays built but is never attached, and
                            // later calls will not add it because the field is already set;
                            // InitGameUserEntryLayout has to run before this.
                            if (layout == null)
                            {
                                return;
                            }
                            layout.PageGrid.Children.Add(_myGamePage);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }

        private void InitGameReservePage()
        {
            if (_gameReservePage == null)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_gameReservePage == null)
                        {
                            int pageType = ReserveGamePageType;
                            _gameReservePage = new GameReservePage();
                            var binding = GetPageDynamicBinding(pageType);
                            _gameReservePage.SetBinding(UIElement.VisibilityProperty, binding);
                            var layout = _gameUserEntryLayout;
                            if (layout == null)
                            {
                                return;
                            }
                            layout.PageGrid.Children.Add(_gameReservePage);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }
        #endregion

        public void InitGameUserEntryLayoutPage(EnterGameCenterPage rsp)
        {
            try
            {
                if (rsp.PageType == MyGameTabId)
                {
                    InitMyGamePage();
                    // TabPageType is set right away while the page is built asynchronously; the
                    // binding reads the current value when it is attached, so this order does not
                    // lose the switch.
                    TabPageType = MyGamePageType;
                }
                else if (rsp.PageType == ReserveGameTabId)
                {
                    InitGameReservePage();
                    if (rsp.NeedRefresh)
                    {
                        GamesManager.Instance.GameReserver.GetMyReservedGamesList(true);
                    }
                    TabPageType = ReserveGamePageType;
                }
                // CurTabId takes the requested id even when it matches neither tab, in which case
                // TabPageType keeps its old value.
                CurTabId = rsp.PageType;
                LogHelper.LogInfo($"InitGameUserEntryLayoutPage, iPageType:{rsp.PageType}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private Binding GetPageDynamicBinding(int iPageType)
        {
            // Each call builds a fresh binding on the TabPageType path of this instance; the
            // reserve page gets ConverterParameter 103 and the my-games page gets 102.
            Binding binding = new Binding(nameof(TabPageType))
            {
                Source = this,
                Mode = BindingMode.OneWay,
                ConverterParameter = iPageType,
                Converter = EqualToVisibility.Instance
            };
            return binding;
        }


        #region 游戏中心首页tab切换 (从左往右依次为 全部 已预约)

        private int _curTabId = MyGameTabId;
        public int CurTabId
        {
            get => _curTabId;
            set => SetProperty(ref _curTabId, value);
        }

        #region Tab名字
        private TabInfo _myGameTab = new TabInfo { TabId = MyGameTabId, TabName = "全部" };
        public TabInfo MyGameTab
        {
            get => _myGameTab;
            set => SetProperty(ref _myGameTab, value);
        }

        private TabInfo _reserveGameTab = new TabInfo { TabId = ReserveGameTabId, TabName = "已预约" };
        public TabInfo ReserveGameTab
        {
            get => _reserveGameTab;
            set => SetProperty(ref _reserveGameTab, value);
        }

        /// <summary>
        /// Builds the JSON by string formatting, with TabName inserted as is; with the default
        /// names the result is [{"tab_name": "全部"},{"tab_name": "已预约"}].
        /// </summary>
        public string GetGameTabJson()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[{");
            sb.AppendFormat("\"tab_name\": \"{0}\"", MyGameTab.TabName);
            sb.Append("},");
            sb.Append("{");
            sb.AppendFormat("\"tab_name\": \"{0}\"", ReserveGameTab.TabName);
            sb.Append("}]");

            return sb.ToString();
        }
        #endregion

        #region 点击Tab命令
        private DelegateCommand _myGameTabCmd = null;
        public DelegateCommand MyGameTabCmd
        {
            get
            {
                if (_myGameTabCmd == null)
                {
                    // The command is built on first read and then reused. A page request is posted
                    // only when the other tab is current. CurTabId is not changed here;
                    // InitGameUserEntryLayoutPage sets it. The click is reported even when the tab
                    // is already current.
                    _myGameTabCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            if (CurTabId != MyGameTabId)
                            {
                                GamePageVm.Instance.PostEnterGameCenterPageMsg(MyGameTabId);
                            }

                            ReportHelper.Instance.ClickMyGameTab(MyGameTab.TabName);
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });
                }
                return _myGameTabCmd;
            }
        }

        private DelegateCommand _reserveGameTabCmd = null;
        public DelegateCommand ReserveGameTabCmd
        {
            get
            {
                if (_reserveGameTabCmd == null)
                {
                    // Mirror of MyGameTabCmd, using the reserve tab id and name.
                    _reserveGameTabCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            if (CurTabId != ReserveGameTabId)
                            {
                                GamePageVm.Instance.PostEnterGameCenterPageMsg(ReserveGameTabId);
                            }

                            ReportHelper.Instance.ClickMyGameTab(ReserveGameTab.TabName);
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });
                }
                return _reserveGameTabCmd;
            }
        }
        #endregion

        #endregion
    }
}
