/*
 * Code-behind for a row of short-play cards: it sizes the cards to the available width, reports
 * impressions for the visible cards, and previews a card on hover. Resizing sets how many cards
 * fit. ImpressionShortPlayCard uses that count to pick the leading cards of the view model's
 * CardList, and it passes along the shared report-id set, which is cleared whenever the view is
 * hidden. Hovering a card overlays the big card from ShortPlayCardVm in an adorner and schedules
 * playback through DelayTaskHelp. The task id is kept so that a newer hover or the leave callback
 * can cancel it.
 */
using System;
using Zenterix.OrderModule.ShortPlay.Model;
using Zenterix.OrderModule.ShortPlay.View;
using Zenterix.OrderModule.ShortPlay.ViewModel;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Adorner;
using BelvaTra.UI.Adorner.UI;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Zenterix.OrderModule.ShortPlay
{
    /// <summary>
    /// ShortPlayCardView.xaml 的交互逻辑
    /// </summary>
    public partial class ShortPlayCardView : UserControl
    {
        /// <summary>
        /// Passed to every impression call and emptied when the view becomes hidden.
        /// </summary>
        private readonly HashSet<string> _setReportId = new();

        private CardView? _cardViewVm;

        /// <summary>
        /// 显示卡片个数
        /// </summary>
        private int _showCardCount = 0;

        /// <summary>
        /// 卡片大小
        /// </summary>
        public const double DefaultCardWidth = 208;
        /// <summary>
        /// Together with DefaultCardWidth, this fixes the 208:332 aspect ratio that
        /// ItemsControl_SizeChanged keeps when it stretches cards.
        /// </summary>
        public const double DefaultCardHeight = 332;

        /// <summary>
        /// Id of the pending delayed-play task, or 0 when none is pending; both a new hover and the
        /// leave callback cancel it.
        /// </summary>
        private ulong _taskId = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShortPlayCardView()
        {
            InitializeComponent();

            var viewModle = ShortPlayCardVm.Instance;
            // Subscribes to the singleton view model, so leaving the big card cancels any pending
            // play and stops playback.
            viewModle.LeaveShortPlayBigCardAction += LeaveShortPlayBigCardAction;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="vm"></param>
        public void Init(CardView vm)
        {
            DataContext = _cardViewVm = vm;
        }

        /// <summary>
        /// 关闭后退回
        /// </summary>
        private void LeaveShortPlayBigCardAction()
        {
            try
            {
                // Cancelling first keeps a hover that is still waiting from starting playback
                // after the stop.
                if (_taskId > 0)
                {
                    DelayTaskHelp.Instance.RemoveTaskId(_taskId);
                    _taskId = 0;
                }

                ShortPlayCardVm.Instance.Stop();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

        /// <summary>
        /// 清除上报数据
        /// </summary>
        private void ClearReportData()
        {
            _setReportId.Clear();
        }

        /// <summary>
        /// 卡片大小变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (_cardViewVm == null)
                {
                    return;
                }

                var actualWidth = e.NewSize.Width;
                // A zero width, such as a collapsed or unmeasured control, gives no usable card
                // size, so the previous sizing is kept.
                if (actualWidth < 1d)
                {
                    return;
                }
                // A width from 1 to 207 px gives one full-width card.
                var showCardCount = Math.Max(1, Math.Floor(actualWidth / DefaultCardWidth));
                // Example: a width of 650 gives Floor(650/208) = 3 cards of 216.67 px each, and a
                // height of 216.67/208*332 ≈ 345.8 px, which keeps the aspect ratio.
                _cardViewVm.CardWidth = actualWidth / showCardCount;
                _cardViewVm.CardHeight = (_cardViewVm.CardWidth / DefaultCardWidth) * DefaultCardHeight;
                _showCardCount = (int)showCardCount;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

        /// <summary>
        /// 卡片曝光
        /// </summary>
        /// <returns>返回false代表已经滚动到全部渲染完成</returns>
        public bool ImpressionShortPlayCard(Dictionary<string, double>? dict)
        {
            try
            {
                if (_cardViewVm == null)
                {
                    return false;
                }

                bool canImp = false;
                // With no visibility data, the whole control counts as on screen.
                if (dict == null)
                {
                    canImp = true;
                }
                else
                {
                    double startHeight = 0;
                    if (dict.ContainsKey("startHeight"))
                    {
                        startHeight = dict["startHeight"];
                    }

                    double endHeight = 0;
                    if (dict.ContainsKey("endHeight"))
                    {
                        endHeight = dict["endHeight"];
                    }

                    //按钮露出高度
                    var downiHeight = TitleStackPanel.ActualHeight + 14 + 6;
                    // The title area plus 20 px must be scrolled past before cards count. With a
                    // 30 px title the limit is 50, so start 20 and end 100 give 100 - 30 = 70,
                    // while start 60 and end 100 give 100 - 60 - 6 = 34.
                    double stayHeight = 0;
                    if (startHeight < downiHeight)
                    {
                        stayHeight = endHeight - (downiHeight - startHeight);
                    }
                    else
                    {
                        stayHeight = endHeight - startHeight - 6;
                    }
                    // More than 1 px of card area must remain visible to count as an impression.
                    canImp = stayHeight > 1;
                }

                // Only the first _showCardCount cards, the ones that fit in the current row width,
                // are reported.
                if (_showCardCount > 0 & canImp)
                {
                    var sMiniGameIds = _cardViewVm.CardList.Take(_showCardCount).ToList();
                    ShortPlayCardVm.Instance.ImpressionShortPlayCard(sMiniGameIds, _setReportId);
                }

                // Returns true when every card in CardList fits within the visible count, and
                // false when the view model is missing or an exception is logged.
                return _showCardCount >= _cardViewVm.CardList.Count;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.ToString(), (int)ADV.EShowText.EShowLinkErr);
            }
            return false;
        }

        /// <summary>
        /// 鼠标进入卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardGrid_OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                ShortPlay.View.ShortPlayCard? pCardPlay = sender as ShortPlay.View.ShortPlayCard;
                if (pCardPlay != null)
                {
                    var pItem = pCardPlay.DataContext as CardItem;
                    if (pItem == null)
                    {
                        return;
                    }

                    // Without an adorner layer above the card there is nowhere to place the
                    // overlay, so nothing is shown or played.
                    AdornerLayer? layer = AdornerLayer.GetAdornerLayer(pCardPlay);
                    if (layer == null)
                    {
                        return;
                    }
                    var pShortCard = ShortPlayCardVm.Instance.GetShortPlayBigCard();

                    var sPView = ShortPlayCardVm.Instance.GetAdornerView(pShortCard);
                    sPView.DataContext = pItem;

                    // The overlay is sized from the hovered card's current rendered width and
                    // height.
                    sPView.ChangeSize(pCardPlay.ActualWidth, pCardPlay.ActualHeight, 0.06, 0.072);

                    HoverAdorner pHoverAdorner = new HoverAdorner(pCardPlay, sPView);

                    layer.Add(pHoverAdorner);

                    // Any play still waiting from an earlier hover is cancelled, so only the most
                    // recently hovered card starts.
                    if (_taskId > 0)
                    {
                        DelayTaskHelp.Instance.RemoveTaskId(_taskId);
                        _taskId = 0;
                    }
                    _taskId = DelayTaskHelp.Instance.AddTask(100, (data) =>
                    {
                        // Playback moves and starts a WPF element, so it is run through
                        // Helper.InvokeOnUIAsync.
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                if (pItem != null)
                                {
                                    CardItem pCard = (CardItem)pItem;
                                    ShortPlayCardVm.Instance.Play(pCard.M3u8Url);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
                            }
                        });
                    }, null);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

        /// <summary>
        /// 显示状态修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShortPlayCardView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bIsShow = false;
                // NewValue is a boxed bool, so ToString gives True or False and TryParse recovers
                // it; any other text leaves bIsShow false.
                bool.TryParse(e.NewValue.ToString(), out bIsShow);
                if (bIsShow == false)
                {
                    // Clearing when hidden means the next impression pass starts with an empty
                    // report-id set.
                    ClearReportData();
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }
    }
}
