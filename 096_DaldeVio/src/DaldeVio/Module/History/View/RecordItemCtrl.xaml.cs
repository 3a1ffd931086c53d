/*
 * Code-behind for one live-history record card: hovering shows a delete button and highlights the
 * border, clicking the game text opens that game's live listing, and the delete button reports the
 * click and then removes the record. Each handler reads its HistoryItem from the sender's Tag and
 * logs any exception by message only. Before removing, deletion works out the record's position
 * across all of HistoryVm's cards, then removes it through the server-backed or the local path
 * depending on login state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DaldeVio.Module.History.Model;
using DaldeVio.Module.History.ViewModel;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.UI.Controls.Buttons;
using VelreNex.SolvoVo;
using System;
using System.Collections.Generic;

namespace DaldeVio.Module.History.View;

public partial class RecordItemCtrl : UserControl
{
    // 创建常量（避免重复创建对象）
    private static readonly SolidColorBrush NormalBrush = new(Color.FromArgb(34, 255, 255, 255));
    /// <summary>
    /// Shared by every card; leaving restores NormalBrush, white at alpha 34 of 255, so the border
    /// is faint when the card is not hovered.
    /// </summary>
    private static readonly SolidColorBrush HoverBrush = new(Color.FromRgb(255, 215, 54));

    public RecordItemCtrl()
    {
        InitializeComponent();
    }

    private void TotalGrid_MouseEnter(object sender, MouseEventArgs e)
    {
        try
        {
            DeleteButton.Visibility = Visibility.Visible;
            CardBorder.BorderBrush = HoverBrush;
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void TotalGrid_MouseLeave(object sender, MouseEventArgs e)
    {
        try
        {
            DeleteButton.Visibility = Visibility.Collapsed;
            CardBorder.BorderBrush = NormalBrush;
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // 只有登录后才处理
            if (!FXService.Instance.bLogined) return;
            var txtBlock = sender as TextBlock;
            if (txtBlock != null)
            {
                var historyItem = txtBlock.Tag as HistoryItem;
                if (historyItem != null)
                {
                    // Marking the event handled keeps the click from reaching parent elements once
                    // the game listing has been requested.
                    e.Handled = true;
                    MsgService.PostMsg(new EnterLives
                    {
                        iGameId = historyItem.iGameId,
                        sGameName = historyItem.sGameName
                    });
                }
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void DeleteButton_Clicked(object sender, RoutedEventArgs e)
    {
        try
        {
            var button = sender as FXIconButton;
            if (button != null)
            {
                var item = button.Tag as HistoryItem;
                if (item != null)
                {
                    e.Handled = true;
                    // Counts records across all cards in order: with cards of 3 and 5 records and
                    // the item second in the second card, index is 3 + 1 = 4; if no card holds it,
                    // index ends as the total record count.
                    var index = 0;
                    foreach (var card in HistoryVm.Instance.vHistoryItemCards)
                        if (card.vHistoryItems.Contains(item))
                        {
                            index += card.vHistoryItems.IndexOf(item);
                            break;
                        }
                        else
                        {
                            index += card.vHistoryItems.Count;
                        }

                    var properties = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("anchor_uid", item.lPid.ToString()),
                        new Tuple<string, string>("game_id", item.iGameId.ToString()),
                        new Tuple<string, string>("indexpos", index.ToString())
                    };
                    // The report goes out before removal, with the flat position as indexpos.
                    WelriTo.ReportEventWithPropParam("click/clean_live", "点击清空直播卡片", properties, "历史页", "直播卡片");

                    var removelist = new List<long> { item.lPid };
                    // Unlike the game-text click, which checks FXService's login flag, removal
                    // picks its path from the view-model's own login flag.
                    if (HistoryVm.Instance.bIsLogin)
                        HistoryVm.Instance.RemoveLiveHistoryItems(removelist);
                    else
                        HistoryVm.Instance.RemoveLocalLiveHistoryItems(removelist);
                    LogHelper.LogInfo($"删除 lPid 为 {item.lPid} 的直播记录");
                }
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }
}
