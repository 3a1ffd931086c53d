/*
 * Handles clicks in the followed-list panel, whose data context is the shared PersonVM.Instance. A
 * click on a SubscribeCtrl takes the SubscribeItem stored in the control's Tag and raises
 * PersonVM's click flag. It then posts an EnterWatch message on the message bus with the presenter
 * id and nickname, and sends a click report carrying that presenter id. Any exception is logged
 * and the click is dropped.
 */
using Zenterix.Person.LocalUI;
using Zenterix.Person.Model;
using Zenterix.Person.ViewModel;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using BelvaTra.Login;
using BelvaTra.Net;
using Wup;
using VelreNex;
using VelreNex.WelriVo;
using Wup.Jce;
using ZENTERIX;
using BelvaTra.UI.Converter;

namespace Zenterix.Person.Module.Subscribe
{    /// <summary>
     /// NaviSubscribeView.xaml 的交互逻辑
     /// </summary>
    public partial class NaviSubscribeView : UserControl
    {
        public NaviSubscribeView()
        {
            InitializeComponent();
            this.DataContext = PersonVM.Instance;
        }

        #region 我的订阅item点击
        private void SubscribeCtrl_SubscribeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SubscribeCtrl asdf = sender as SubscribeCtrl;
                if(asdf != null)
                {
                    // The item travels on the control's Tag; a control without a SubscribeItem
                    // there does nothing, so neither the message nor the report is sent.
                    SubscribeItem item = asdf.Tag as SubscribeItem;
                    if(item != null)
                    {
                        // The flag is raised on the shared view model before the message is
                        // posted; nothing in this handler clears it.
                        PersonVM.Instance.bSubcribeClick = true;
                        // 发送消息，进入直播间
                        VelreNex.SolvoVo.EnterWatch enterWatch = new VelreNex.SolvoVo.EnterWatch();
                        enterWatch.bEnter = true; enterWatch.lPid = item.lPresenterId; enterWatch.sNick = item.sNick;
                        enterWatch.BusinessName = "左侧我的关注";
                        // sContext carries a room-entry quality record for the subscribe-click
                        // step, built from the presenter id already assigned to enterWatch.lPid.
                        enterWatch.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.EM_SUBSCLIE_CLICK, enterWatch.lPid, "", "subscribe  to live room", 0);
                        MsgService.PostMsg(enterWatch);

                        // 使用点击进入直播间的埋点
                        List<Tuple<string, string>> tplList = new List<Tuple<string, string>>();
                        tplList?.Add(new Tuple<string, string>("anchor_uid", item.lPresenterId.ToString()));
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/mime_subscribe_list", "点击我的订阅列表内容", tplList, "通用页面", "左侧导航/订阅");
                    }
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion
    }
}
