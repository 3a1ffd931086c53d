/*
 * Code-behind for the search result list. It binds the view to the shared GameSearchVm and turns
 * clicks on a card, or on its button, into game actions and click reports. When the list becomes
 * visible it sends one impression report for all results, and it resizes cards to fill the width.
 * Each click handler finds its result through the element's Tag, which must hold a GameSearchInfo,
 * and uses that result's position in SearchGameInfos as the report index. Handlers catch and log
 * exceptions so that a bad item or a failing report does not escape the event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.GameCenter.GamePage.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameSearch.Model;
using Zenterix.GameCenter.View.GameSearch.ViewModel;

namespace Zenterix.GameCenter.View.GameSearch
{
    /// <summary>
    /// GameSearchResultView.xaml 的交互逻辑
    /// </summary>
    public partial class GameSearchResultView : UserControl
    {
        /// <summary>
        /// Minimum width of one card, used to work out how many cards fit in a row; it equals the
        /// view model's starting CardWidth.
        /// </summary>
        public const double DefaultCardWidth = 179d;
        public GameSearchResultView()
        {
            InitializeComponent();
            // Every instance binds the singleton view model, so all search result views show the
            // same list and card size.
            this.DataContext = GameSearchVm.Instance;
        }

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The Tag is checked from loosest to strictest: missing, then blank text, then
                // wrong type; each failure is logged and the click is ignored.
                if (!(sender is Grid grid) || grid.Tag == null)
                {
                    LogHelper.LogError("border tag is null.");
                    return;
                }
                if (string.IsNullOrWhiteSpace(grid.Tag.ToString()))
                {
                    LogHelper.LogError("border tag is empty.");
                    return;
                }

                var item = grid.Tag as GameSearchInfo;
                if (item == null)
                {
                    LogHelper.LogError("border tag is not GameSearchInfo.");
                    return;
                }

                // The game action runs before the report is built, so a throw inside the handler
                // skips the report.
                GameButtonHandler.HandleGameCardClick(item.AppGameInfo, item.MiniGameAdInfo, true, false);
                // IndexOf gives -1 when the item is no longer in the current collection, for
                // example after a new search has replaced SearchGameInfos.
                var index = GameSearchVm.Instance.SearchGameInfos.IndexOf(item);
                var reportJson = new GameReportJson()
                {
                    gamename = item.GameName,
                    gameid = item.GameId,
                    indexpos = index,
                };
                // Game type and URL are reported only when the result has app game info.
                if (item.AppGameInfo != null)
                {
                    reportJson.gametype = (int)item.AppGameInfo.GameType;
                    reportJson.url = item.AppGameInfo.GameUrl;
                }
                ReportHelper.Instance.ClickGameCard(reportJson, "card", "", "搜索结果页", "综合/游戏卡片", "");
                LogHelper.LogInfo($"GameSearchResultView Border_PreviewMouseLeftButtonDown start, GameId:{item.GameId}, index:{index}");
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void AllGameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            // Opens the game center page with a fixed state code and then reports the more-games
            // click.
            int state = -1001;
            GamePageVm.Instance.PostEnterGameCenterPageMsg(state);
            ReportHelper.Instance.ClickMore("搜索结果页", "综合/更多游戏");
        }

        private void SearchGameInfos_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A value whose text does not parse as a bool counts as hidden, so no report is
                // sent for it.
                bool.TryParse(e.NewValue.ToString(), out bool isVisible);
                if (isVisible)
                {
                    var infos = GameSearchVm.Instance.SearchGameInfos;
                    // A null or empty list sends no impression report.
                    if (infos == null || infos.Count <= 0)
                        return;
                    var reportInfos = new List<GameReportJson>();
                    var index = 0;
                    foreach (var info in infos)
                    {
                        // Impressions carry only the id and the position, which counts from 0 in
                        // list order.
                        var reportInfo = new GameReportJson()
                        {
                            gameid = info.GameId,
                            indexpos = index++
                        };
                        reportInfos.Add(reportInfo);
                    }
                    ReportHelper.Instance.ImpressionGameCard(reportInfos, "", "搜索结果页", "综合/游戏卡片");
                    System.Diagnostics.Trace.WriteLine("SearchGameInfos_IsVisibleChanged");
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void SearchGameInfos_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var gameSearchVm = GameSearchVm.Instance;
                if (gameSearchVm == null)
                    return;
                var width = e.NewSize.Width;
                // Widths under one pixel are ignored, so the card width keeps its last value.
                if (width < 1)
                    return;

                // Cards per row is the floor of width over 179, at least 1, and the width is split
                // evenly among them: 500 px gives floor(2.79) = 2 cards of 250 px, and 150 px
                // gives 1 card of 150 px.
                var num = Math.Floor(width / DefaultCardWidth);
                if (num < 1)
                    num = 1;
                gameSearchVm.CardWidth = width / num;
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void GameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(sender is Button btn) || btn.Tag == null)
                {
                    LogHelper.LogError("btn tag is null.");
                    return;
                }
                if (string.IsNullOrWhiteSpace(btn.Tag.ToString()))
                {
                    LogHelper.LogError("btn tag is empty.");
                    return;
                }

                var item = btn.Tag as GameSearchInfo;
                if (item == null)
                {
                    LogHelper.LogError("btn tag is not GameSearchInfo.");
                    return;
                }

                // 处理按钮点击事件
                var reportActType = GameButtonHandler.HandleGameButtonClick(item.AppGameInfo, item.MiniGameAdInfo);
                var index = GameSearchVm.Instance.SearchGameInfos.IndexOf(item);
                var reportJson = new GameReportJson()
                {
                    gamename = item.GameName,
                    gameid = item.GameId,
                    indexpos = index,
                };
                if (item.AppGameInfo != null)
                {
                    reportJson.gametype = (int)item.AppGameInfo.GameType;
                    reportJson.url = item.AppGameInfo.GameUrl;
                }

                // Unlike a card click, this report uses "button" as the click area and carries the
                // action type returned by HandleGameButtonClick.
                ReportHelper.Instance.ClickGameCard(reportJson, "button", "", "搜索结果页", "综合/游戏卡片", reportActType);
                LogHelper.LogInfo($"GameSearchResultView GameBtn_Clicked start, 按钮操作：{reportActType}， GameName:{item.GameName}, GameId:{item.GameId}");
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}
