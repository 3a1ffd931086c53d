/*
 * Code-behind for one watch-history card. Hovering shows a delete button and a mask, clicking the
 * card posts an EnterLives message for the record's game, and the delete button reports an
 * analytics event and removes the record. Both click handlers read the record from the sender's
 * Tag as a NewHistoryItem, so each button's Tag must carry that item or the click does nothing.
 * Removal goes through RemoveUserViewLiveHistoryBatch when PersonVM reports a login and through
 * RemoveLocalWatchHistory otherwise.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.SolvoVo;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static BelvaTra.MsgBus.MsgService;

namespace Zenterix.Person.Module.History
{

    public partial class RecordItemCtrl : UserControl
    {

        /// <summary>
        /// Layout rounding snaps sizes and positions to whole device pixels, which keeps the card's
        /// thin borders and images sharp.
        /// </summary>
        public RecordItemCtrl()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TotalGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.DeleteButton.Visibility = Visibility.Visible;
                this.HoverMaskBorder.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);              
            }
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TotalGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Hidden rather than Collapsed keeps the button's and mask's space reserved, so
                // the card's layout does not shift as the pointer moves in and out.
                this.DeleteButton.Visibility = Visibility.Hidden;
                this.HoverMaskBorder.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
                
            }
        }
        /// <summary>
        /// 点击跳到对应直播间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClassJump_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // When the FXService flag says not logged in, the click is ignored and not marked
                // handled, so it keeps bubbling to parent handlers.
                if (FXService.Instance.bLogined == false)
                {
                    return;
                }

                if (sender is Button btn )
                {
                    if (btn.Tag is LocalProtocal.NewHistoryItem data)
                    {
                        // Marked handled before posting so parent elements do not also act on the
                        // same click.
                        e.Handled = true;

                        if (data == null)
                        {
                            return;
                        }
                        EnterLives enterLives = new EnterLives
                        {
                            iGameId = data.iGameId,
                            sGameName = data.sGameName
                        };

                        // Only the game id and game name are sent; the record's other fields play
                        // no part in the jump.
                        MsgService.PostMsg(enterLives);
                    }

                }
               
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);

            }

        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteButton_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
           

                if (sender is BelvaTra.UI.Controls.Buttons.FXIconButton delButton)
                {
                    if (delButton.Tag is LocalProtocal.NewHistoryItem data)
                    {
                        e.Handled = true;

                        if (data == null)
                        {
                            return;
                        }
                        // position is the record's flat index across all cards. For example, cards
                        // of 3 and 5 items with the record at index 2 of the second card give 3 +
                        // 2 = 5. If no card contains the record, every count is added and position
                        // equals the total number of items.
                        int position = 0;
                        foreach (LocalProtocal.HistoryItemCard cardItem in Zenterix.Person.ViewModel.PersonVM.Instance.vHistoryItemCards)
                        {
                            if (cardItem.vHistoryItems.Contains(data))
                            {
                                position += cardItem.vHistoryItems.IndexOf(data);
                                break;
                                
                            }
                            position += cardItem.vHistoryItems.Count;                      
                        }

                        List<Tuple<string, string>> extraParams = new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>($"anchor_uid", data.lPid.ToString()),
                             new Tuple<string, string>($"game_id",data.iGameId.ToString()),
                            new Tuple<string, string>("indexpos",position.ToString())
                        };

                        // The report is sent before the removal call, carrying the anchor id, the
                        // game id and the flat position.
                        WelriTo.ReportEventWithPropParam("click/clean_live", "点击清空直播卡片", extraParams, "历史页", "直播卡片");
                        List<long> lPids = new List<long> { data.lPid };
                        // Login here is read from PersonVM.bIsLogin, a different flag from the
                        // FXService one checked when jumping.
                        if (ViewModel.PersonVM.Instance.bIsLogin)
                        {
                            // Both removal paths take a list; here it holds only this record's
                            // lPid.
                            Zenterix.Person.ViewModel.PersonVM.Instance.RemoveUserViewLiveHistoryBatch(lPids);
                        }
                        else
                        {
                            Zenterix.Person.ViewModel.PersonVM.Instance.RemoveLocalWatchHistory(lPids);
                        }

                        Zenterix.Person.LogHelper.LogInfo($"删除 lPid 为 {data.lPid} 的直播记录");
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);

            }
        }

    }
}
