/*
 * Handles clicks and impression reporting for the ranking panel, whose data context is the shared
 * GameRankVm instance. Card clicks and button clicks both take a GameRankItem from the clicked
 * element and pass its game data to GameButtonHandler. They then send a click report: web game
 * items go through ClickWebGameRank, and the rest go through ClickRank with a rank name picked by
 * RankType. ImpressionRank turns a scrolled pixel range into a range of rank positions and reports
 * each new item at those positions in the three lists. Reported package names collect in one set
 * until ClearReportData empties it.
 */
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameRank.Model;
using Zenterix.GameCenter.View.GameRank.ViewModel;
using BelvaTra.Management;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.GameCenter.View.GameRank
{
    public partial class GameRankView : UserControl
    {
        /// <summary>
        /// Package names already sent in an impression report. All three lists share it, so a
        /// package name reported from one list is skipped in the others, and it keeps growing until
        /// ClearReportData runs.
        /// </summary>
        private readonly HashSet<string> _setReportPackageName = new HashSet<string>();

        public GameRankView()
        {
            InitializeComponent();
            // Every GameRankView binds to the same singleton view model, so all instances show the
            // same lists and names.
            this.DataContext = GameRankVm.Instance;
        }

        /// <summary>
        /// 点击榜单卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RankItem_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The tag must exist on a Border, its string form must not be blank, and it must
                // be a GameRankItem. Each failed check is logged and the click is dropped.
                if (!(sender is Border which) || which.Tag == null)
                {
                    LogHelper.LogError("border tag is null.");
                    return;
                }

                if (string.IsNullOrWhiteSpace(which.Tag.ToString()))
                {
                    LogHelper.LogError("border tag is empty.");
                    return;
                }

                if (!(which.Tag is GameRankItem info))
                {
                    LogHelper.LogError("border tag is not GameRankItem.");
                    return;
                }

                GameButtonHandler.HandleGameCardClick(info.AppGameInfo, info.MiniGameAdInfo, true, false);

                if (info.RankType == GameRankTypeEnum.WebGameRank)
                {
                    // RankNum starts at 1, so the reported position is zero-based: the first item
                    // reports 0.
                    ReportHelper.Instance.ClickWebGameRank(info.GameName, info.RankNum - 1);
                }
                else
                {
                    // The rank name for a click report is chosen by RankType. Mini game items are
                    // built with RankType MiniGameRank.
                    var rankName = "";
                    if (info.RankType == GameRankTypeEnum.MiniGameRank)
                    {
                        rankName = GameRankVm.Instance.MiniGameRankName;
                    }
                    else if (info.RankType == GameRankTypeEnum.HotGameRank)
                    {
                        rankName = GameRankVm.Instance.HotGameRankName;
                    }

                    // For any other RankType the rank name stays an empty string and the report is
                    // still sent. The source "card" tells this report apart from the button report
                    // below.
                    ReportHelper.Instance.ClickRank(rankName, info, "card", "");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 点击榜单上榜单游戏按钮
        /// </summary>
        /// <param name="sender">游戏按钮，其 DataContext 为 GameRankItem</param>
        /// <param name="e"></param>
        private void RankGameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                // Only clicks from a GameButton are handled; its DataContext, not a Tag, carries
                // the GameRankItem.
                if (!(sender is Zenterix.GameCenter.View.GameButton.GameButton which))
                {
                    return;
                }

                var paramInfo = which.DataContext;
                if (paramInfo == null)
                {
                    return;
                }

                if (!(paramInfo is GameRankItem info) || info.AppGameInfo == null)
                {
                    return;
                }

                // HandleGameButtonClick returns the button name used in the report;
                // RankGameBtnClickReport sends nothing when that name is blank.
                string btnName = GameButtonHandler.HandleGameButtonClick(info.AppGameInfo, info.MiniGameAdInfo);
                // This branch tests the game's own GameType, while the card click tests the item's
                // RankType.
                if (info.AppGameInfo.GameType == GameTypeEnum.WebGame)
                {
                    ReportHelper.Instance.ClickWebGameRank(info.GameName, info.RankNum - 1);
                }
                else
                {
                    RankGameBtnClickReport(info, btnName);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Picks the rank name the same way as the card click, leaving it empty for an unmatched
        /// RankType, and tags the report as coming from a button.
        /// </summary>
        private void RankGameBtnClickReport(GameRankItem info, string btnName)
        {
            if (string.IsNullOrWhiteSpace(btnName))
            {
                return;
            }

            var rankName = "";
            if (info.RankType == GameRankTypeEnum.MiniGameRank)
            {
                rankName = GameRankVm.Instance.MiniGameRankName;
            }
            else if (info.RankType == GameRankTypeEnum.HotGameRank)
            {
                rankName = GameRankVm.Instance.HotGameRankName;
            }

            ReportHelper.Instance.ClickRank(rankName, info, "button", btnName);
        }

        /// <summary>
        /// 榜单游戏上报
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void ImpressionRank(double start, double end)
        {
            try
            {
                // The first rank item is taken to begin at the title height plus a fixed 20, and
                // each item is taken as 98 high. For example, a title 40 high gives
                // rankTitleHeight 60.
                double rankTitleHeight = RankTitle.ActualHeight + 20;   // 1次清除margin
                double rankItemHeight = 98;
                int endNum = 0;
                int startNum = 0;

                // When the range starts inside the title, counting begins at position 0. The end
                // is how many items fit below the title after another 64 pixels are taken off.
                // With rankTitleHeight 60, start 0 and end 600: (600 - 60 - 64) / 98 = 4.86,
                // rounded up to 5, so positions 0 to 4.
                if (start < rankTitleHeight)
                {
                    endNum = (int)Math.Ceiling((end - (rankTitleHeight - start) - 32 - 32) / rankItemHeight);   // 2次清除margin
                    startNum = 0;
                }
                else
                {
                    // With start 300 and end 900: floor(240 / 98) = 2 and ceil(600 / 98) + 2 = 9,
                    // so positions 2 to 8, which the loops below cut off at each list's length.
                    startNum = (int)Math.Floor((start - rankTitleHeight) / rankItemHeight);
                    endNum = (int)Math.Ceiling((end - start) / rankItemHeight) +  startNum;
                }

                // The view model fills at most five items per list, so any larger position reaches
                // the break below. If endNum is not above startNum, the loop does not run.
                var hotList = GameRankVm.Instance.HotGameRankList.ToList();
                var reportList = new List<GameRankItem>();
                for (var i = startNum; i < endNum; i++)
                {
                    if (i < hotList.Count)
                    {
                        var info = hotList[i];
                        var packageName = info.AppGameInfo.PackageName;
                        // Adding the name here means later scroll calls skip this item until
                        // ClearReportData runs.
                        if (!_setReportPackageName.Contains(packageName))
                        {
                            _setReportPackageName.Add(packageName);
                            reportList.Add(info);
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (reportList.Count > 0)
                {
                    ReportHelper.Instance.ImpressionRank(reportList, GameRankVm.Instance.HotGameRankName);
                    Trace.WriteLine($"精选榜上报完成, reportList.Count:{reportList.Count}");
                }

                // The same position range and the same shared set apply to the mini game list, so
                // a package name already reported from the hot list is skipped here.
                var miniGameList = GameRankVm.Instance.MiniGameRankList.ToList();
                var reportMiniGameList = new List<GameRankItem>();
                for (var i = startNum; i < endNum; i++)
                {
                    if (i < miniGameList.Count)
                    {
                        var info = miniGameList[i];
                        var packageName = info.AppGameInfo.PackageName;
                        if (!_setReportPackageName.Contains(packageName))
                        {
                            _setReportPackageName.Add(packageName);
                            reportMiniGameList.Add(info);
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (reportMiniGameList.Count > 0)
                {
                    ReportHelper.Instance.ImpressionRank(reportMiniGameList, GameRankVm.Instance.MiniGameRankName);
                    Trace.WriteLine($"小游戏榜上报完成, reportMiniGameList.Count:{reportMiniGameList.Count}");
                }

                var webGameList = GameRankVm.Instance.WebGameRankList.ToList();
                var reportWebGameList = new List<GameRankItem>();
                for (var i = startNum; i < endNum; i++)
                {
                    if (i < webGameList.Count)
                    {
                        var info = webGameList[i];
                        var packageName = info.AppGameInfo.PackageName;
                        if (!_setReportPackageName.Contains(packageName))
                        {
                            _setReportPackageName.Add(packageName);
                            reportWebGameList.Add(info);
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (reportWebGameList.Count > 0)
                {
                    // Web game impressions use their own report call, which takes no rank name.
                    ReportHelper.Instance.ImpressionWebGameRank(reportWebGameList);
                    Trace.WriteLine($"页游榜上报完成, reportWebGameList.Count:{reportWebGameList.Count}");
                }
            }
            catch (Exception ex)
            {
                // An exception, such as from an item without AppGameInfo, is logged and ends this
                // pass; names already added to the set stay there.
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 清除历史曝光数据
        /// </summary>
        public void ClearReportData()
        {
            // Emptying the set lets the next ImpressionRank call report every visible item again.
            _setReportPackageName.Clear();
        }
    }
}
