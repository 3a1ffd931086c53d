/*
 * Code-behind for a grid showing one treasure box entry. The click handler reads the gift ID from
 * the grid's Tag and reports the click with anchor, game, room and gift IDs. It then either starts
 * login or asks the shared TreasureBoxViewModel to claim the prize.
 */
#pragma warning disable 1591

namespace Zenterix.ExtraBoxs.Module.TreasureBox
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using BelvaTra;
    using BelvaTra.Login;
    using BelvaTra.Report;
    using ViewModel;

    /// <summary>
    /// TreasureItemCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureItemCtrl : Grid
    {
        public TreasureItemCtrl()
        {
            this.InitializeComponent();
            // Snaps layout to whole pixels so the item's edges stay crisp.
            base.UseLayoutRounding = true;
        }

        private void AwardBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Tag must convert to uint; if it does not, the outer catch silently drops the
                // click.
                uint nGiftId = Convert.ToUInt32(base.Tag);

                // This is a separate try, so a failed report does not block the claim below.
                try
                {
                    List<Tuple<string, string>> List = new List<Tuple<string, string>>();
                    List?.Add(new Tuple<string, string>("anchor_uid", TreasureBoxViewModel.Instance.lCurPid.ToString()));
                    List?.Add(new Tuple<string, string>("game_id", TreasureBoxViewModel.Instance.iCurGameId.ToString()));
                    List?.Add(new Tuple<string, string>("room_id", TreasureBoxViewModel.Instance.lCurRoomId.ToString()));
                    List?.Add(new Tuple<string, string>("gift_id", nGiftId.ToString()));
                    WelriTo.ReportEventWithPropParam("click/treasurechest_obtain", "点击百宝箱获取按钮", List, "直播间", "百宝箱");
                }
                catch
                {
                }

                // Gift 1 needs a logged-in user: the popup is closed first so the login window
                // opens over the top window.
                if (!FXService.Instance.bLogined && nGiftId == 1)
                {
                    if (TreasureBoxViewModel.Instance.BoxView != null)
                    {
                        TreasureBoxViewModel.Instance.BoxView.treasurePopup.IsOpen = false;
                    }

                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                }
                else
                {
                    // Reached for any other gift, or for a logged-in user.
                    TreasureBoxViewModel.Instance.ReqAwardBoxPrizeDataAsync(nGiftId);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
