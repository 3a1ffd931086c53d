/*
 * Code-behind for the short-drama card control; its one handler reacts to a mouse release on a
 * card's close image. It reads the CardItem from the image's DataContext and hides it. It then
 * sends a Close track report, removes the card from the shared view model's list and finally logs
 * a click analytics event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Report;
using LogHelper = Zenterix.OrderModule.LogHelper;

namespace Zenterix.OrderModule.ShortPlay.View
{
    /// <summary>
    /// ShortPlayCard.xaml 的交互逻辑
    /// </summary>
    public partial class ShortPlayCard : UserControl
    {
        public ShortPlayCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        private void Close_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                var img = sender as Image;
                if (img != null)
                {
                    //// 关闭按钮
                    object model = img.DataContext;
                    // When the image has no bound data, the handler returns before marking the
                    // event handled, so the release keeps routing.
                    if (model == null)
                    {
                        return;
                    }

                    Model.CardItem item = model as Model.CardItem;
                    if (item != null)
                    {
                        // Hiding comes first, so the card disappears even if a later step throws;
                        // errors are only logged.
                        item.bShowCard = false;
                        item.ReportTrack(PriviZa.ETrackType.Close, false, new PriviZa.Report.NewHsReportInfo
                        {
                            AdStyle = "card" + item.IndexPos,
                            AdClickArea = "",
                            CloseType = "close"
                        });
                        // Removal goes through the singleton, so it acts on that view model's
                        // current CardView list.
                        ViewModel.ShortPlayCardVm.Instance.DeleteCard(item);
                        var lst = new System.Collections.Generic.List<System.Tuple<string, string>>
                        {
                            new System.Tuple<string, string>("indexpos", item.IndexPos.ToString()),

                            new System.Tuple<string, string>("programsid", item.sMiniGameId),

                            new System.Tuple<string, string>("programs_name", item.sGameName),

                            new System.Tuple<string, string>("card_type", item.iOperType.ToString()),

                            new System.Tuple<string, string>("click_area", "close")
                        };
                        WelriTo.ReportEventWithPropParam("click/skit_card", "点击/短剧卡片", lst, "首页", "短剧广场");
                    }
                }
                // Reached for any non-null sender, including one that is not an image, and stops
                // further routing of the release.
                e.Handled = true;
            }
            catch (System.Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message);
            }

        }
    }
}
