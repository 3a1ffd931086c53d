/*
 * Fetches the subscribe relation between the logged-in user and the user on a seat, then sets the
 * seat's subscribe-layout flags from the reply. It builds a getRelation request, attaches a
 * callback that reads the response packet, and hands the request to the network layer. The
 * callback guards against seat changes and bad replies by hiding the layout.
 */
using GalaSoft.MvvmLight;
using ZENTERIX;
using Zenterix.JiaoYouRoom.Model;
using RalsaVel;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using NetImpl = Zenterix.MessageBus.NetImpl;
using CommImpl = Zenterix.MessageBus.CommImpl;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Threading;
using Wup;
using Zenterix.MessageBus.CmdAudio;
using System.Windows;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
                #region 主播流地址处理
                #endregion
                #region 着重处理麦上的流地址
                #endregion





        /// <summary>
        /// 获取用户的订阅状态
        /// </summary>
        public void FetchUserSubscribeState(MeetingSeatInfo info, long lUid)
        {
            // An empty seat or a non-positive uid gets no request; the layout is hidden when a
            // seat object exists.
            if (info == null || info.lUid <= 0)
            {
                if (info != null)
                    info.bShowSubcribeLayout = false;
                return;
            }
            try
            {
                // Logged-out users see the layout as not subscribed, without a network call.
                if (!CenterInfo.Instance().bLogined)
                {
                    info.bShowSubcribeLayout = true;
                    info.bSubcribe = false;
                    return;
                }

                var req2 = new GetRelationReq();
                req2.tId = CenterInfo.Instance().UserId();
                req2.lUid = info.lUid;

                var tafReq2 = new TafReq();
                tafReq2.Pack = WupHelper.MakeupPacket(req2, "huyauserui", "getRelation");
                // Response callback; every failure path inside it hides the layout rather than
                // leaving stale flags.
                tafReq2.act = (pack) =>
                {
                    try
                    {
                        // lUid is the uid captured at call time; if the seat now holds a different
                        // user, the reply belongs to the old one and is discarded.
                        if (lUid != info.lUid)
                        {
                            info.bShowSubcribeLayout = false;
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<GetRelationRsp>(pack);
                        if (rsp == null)
                        {
                            info.bShowSubcribeLayout = false;
                            return;
                        }

                        // Only bit 0 of iRelation means subscribed: iRelation 3 gives 3 & 1 = 1,
                        // so true; 2 gives 0, so false.
                        int iResult1 = rsp.tItem.iRelation & (1 << 0);
                        bool bResult1 = iResult1 == (1 << 0) ? true : false;
                        info.bShowSubcribeLayout = true;
                        info.bSubcribe = bResult1;
                    }
                    catch (Exception eError)
                    {
                        info.bShowSubcribeLayout = false;
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                        Console.WriteLine(eError.Message);
                    }
                };
                NetImpl.Impl.NetRequest(tafReq2);
            }
            catch (Exception eError)
            {
                // This catch covers building and sending the request; seat flags are left as they
                // were.
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", eError.Message), true));
                Console.WriteLine(eError.Message);
            }
        }




        #region 开放麦位操作





        #endregion




    }
}
