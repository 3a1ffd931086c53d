/*
 * Shows the recently watched list bound to the shared PersonVM. Clicking an entry posts an
 * EnterLives message with that entry's game name and id, then reports the click with the game id.
 * The clear button empties vRecentWatchItems on the view model and reports that. Both handlers log
 * and swallow any exception.
 */
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI;
using VelreNex.SolvoVo;
using Zenterix.Person.LocalProtocal.OldHistory;
using Zenterix.Person.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Zenterix.Person.RecentlyWatch
{
    /// <summary>
    /// RecentlyWatchView.xaml 的交互逻辑
    /// </summary>
    public partial class RecentlyWatchView : UserControl
    {
        private PersonVM vm;
        public RecentlyWatchView()
        {
            vm = PersonVM.Instance;
            this.InitializeComponent();
            this.DataContext = vm;
        }
        private void BorderTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only an FXTextButton whose Tag holds a RecentWatchItem leads to a message; any
                // other sender or tag does nothing.
                var TxtBtn = sender as BelvaTra.UI.Controls.Buttons.FXTextButton;
                if (TxtBtn != null)
                {
                    var watchItem = TxtBtn.Tag as RecentWatchItem;
                    if (watchItem!=null)
                    {
                        EnterLives enter = new EnterLives()
                        {
                            sGameName = watchItem.sGame,//直播的进场景游戏名
                            iGameId = watchItem.iGameId//直播的进场景游戏id
                        };
                        // With m_busIml null no message is sent, yet the click is still reported.
                        PluginImpl.m_busIml?.PostMsg(enter);
                        var reportpro = new List<Tuple<string, string>>();
                        reportpro?.Add(new Tuple<string, string>("game_id", watchItem.iGameId.ToString()));
                        WelriTo.ReportEventWithPropParam("click/mine_recent_list", "点击我的最近在看列表内容", reportpro, "通用页面", "左侧导航/最近在看");//新增埋点
                    }
                }
             
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void FlexibleIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the shared view model's collection directly, so the list empties through
                // its binding.
                vm.vRecentWatchItems.Clear();
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/mine_cleanrecent", "点击我的最近在看清空按钮", null, "通用页面", "左侧导航/最近在看");//新增埋点
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
