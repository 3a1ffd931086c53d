/*
 * Code-behind for the "recommended for you" list under my games: it binds to the RecoMiniGameVm
 * singleton and opens a recommended game on click. MyGameView calls ImpressionMyRecomGameList with
 * its visible height, and that method reports the rows the height can show. Each package is
 * reported at most once per view instance, using a set separate from the recent-games one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using BelvaTra.Report;
using Zenterix.GameCenter.GamePage.GameNavi.MyGame.Model;
using Zenterix.GameCenter.GamePage.GameNavi.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.ViewModels;

namespace Zenterix.GameCenter.GamePage.GameNavi.MyGame
{
    /// <summary>
    /// RecommendMiniGameView.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendMiniGameView : UserControl
    {
        /// <summary>
        /// Holds the package names already sent in a show/mine_game_recommend report; entries are
        /// never removed.
        /// </summary>
        private readonly HashSet<string> _setReportGameCenter = new HashSet<string>();
        public RecommendMiniGameView()
        {
            this.InitializeComponent();
            this.DataContext = RecoMiniGameVm.Instance;
        }

        private void GameNaviList_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null) return;

                if (sender is Button button)
                {
                    var dataContext = button.DataContext;
                    if (dataContext == null)
                    {
                        return;
                    }

                    // Only MyGameInfo items are handled, and the game button handler runs before
                    // the click report.
                    if (dataContext is MyGameInfo gameInfo)
                    {
                        GameButtonHandler.HandleGameButtonClick(gameInfo.AppGameInfo, gameInfo.MiniGameAdInfo);
                        ReportHelper.Instance.ClickMyRecomGameList(gameInfo);
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
        
        /// <summary>
        /// 我的游戏-下为你推荐-曝光展示上报
        /// </summary>
        public void ImpressionMyRecomGameList(double h)
        {
            try
            {
                // 扣除"RecommendText"控件的高度及其间距后不足以展示时不上报
                if (h - 4 - RecommendText.ActualHeight - 6 < 1)
                {
                    // The header's ActualHeight plus 4 and 6 of spacing is subtracted first. With
                    // a 20-high header, h = 30 leaves 0 and nothing is reported, while h = 31
                    // leaves 1 and reporting continues.
                    return;
                }

                var gameHeight = 40; // 每个游戏按钮大小
                // The row count uses the whole h, not the remainder after the header: h = 90 gives
                // Ceiling(2.25) = 3, which is also the cap.
                var index = (int)Math.Ceiling(h / gameHeight); // 可以展示的按钮个数
                if (index > 3)
                {
                    index = 3;
                }

                // A snapshot of the bound list, indexed by the loop below; a shorter list ends the
                // loop early.
                var recoMiniGameList = RecoMiniGameVm.Instance.GameNaviList.ToList();
                var miniGameCount = recoMiniGameList.Count;
                var gameReportJsonList = new List<MyGameRecommendJson>();
                for (var ret = 0; ret < index; ret++)
                {
                    if (ret >= miniGameCount)
                    {
                        break;
                    }
                    
                    var gameInfo = recoMiniGameList[ret];
                    var packageName = gameInfo.AppGameInfo.PackageName;
                    if (!_setReportGameCenter.Contains(packageName))
                    {
                        // 一定要有小游戏广告
                        _setReportGameCenter.Add(packageName);
                        // gametype is fixed to MiniGame for every row, and the id and URL come
                        // only from the ad info; no is_reddot value is set here, unlike in the
                        // recent-games report.
                        var myReportJson = new MyGameRecommendJson
                        {
                            gametype = (int) GameTypeEnum.MiniGame,
                            gamename = gameInfo.GameName,
                            gameid = gameInfo.MiniGameAdInfo.MiniGameId,
                            url = gameInfo.MiniGameAdInfo.LandingUrl
                        };

                        gameReportJsonList.Add(myReportJson);
                    }
                }

                if (gameReportJsonList.Count > 0)
                {
                    var gameReportJson = JsonSerializer.Serialize(gameReportJsonList);
                    var reportProps = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("content_list", gameReportJson)
                    };
                    // Sent as one event per pass, with the rows as a JSON array under
                    // content_list.
                    WelriTo.ReportEventWithPropParam("show/mine_game_recommend", "曝光我的游戏下为你推荐列表内容", reportProps, "通用页面", "左侧导航/游戏");
                    Trace.WriteLine($"show/mine_game_recommend finish, gameReportJsonList.Count:{gameReportJsonList.Count}, h:{h}, index:{index}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
