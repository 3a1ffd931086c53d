using System;
using System.Collections.Concurrent;
using System.Linq;
using SynoTec.ReCharge.ViewModel;
using SynoTec.ReCharge.WeChatGame;
using VelreNex.Applet;
using VelreNex.NORRORIA;
using VelreNex.WelriVo;
using Wup;

namespace SynoTec.Model
{
    /// <summary>
    /// The business requests the applet pages make of the main client over the pipe, and the
    /// answers AppletClient hands back.
    /// </summary>
    public static class BussinessProxy
    {
        private class WebTokenTask
        {
            public object context;
            public Action<long, string, object> callback;
        }

        private static readonly ConcurrentDictionary<string, WebTokenTask> _webTokenTasks = new ConcurrentDictionary<string, WebTokenTask>();

        /// <summary>
        /// Asks the main client for url with the login's web token; callback gets the uid, the url
        /// to open and context.
        /// </summary>
        public static void RequestWebTokenUrl(string url, object context, Action<long, string, object> callback)
        {
            var taskId = Guid.NewGuid().ToString();
            _webTokenTasks[taskId] = new WebTokenTask { context = context, callback = callback };
            var req = new AppletWebTokenUrlReq { sTaskId = taskId, sReqUrl = url ?? "" };
            AppletClient.Instance.SendToServer(new AppletMsg
            {
                iMsgType = (int)AppletMsgType.WebTokenUrlReq,
                vData = WupHelper.RespToBytes(req).ToList()
            }, PrimaryPackType.kSecPackTypeApplet);
        }

        public static void DoOnRecvWebToeknUrlRsp(AppletWebTokenUrlRsp msg)
        {
            if (msg == null || !_webTokenTasks.TryRemove(msg.sTaskId ?? "", out var task))
                return;
            task.callback?.Invoke(msg.lUid, msg.sRspUrl, task.context);
        }

        public static void DoOnRecvReChargeRsp(ShowRecharge msg)
        {
            RechargeViewModel.Instance.ShowRecharge(msg);
        }

        public static void DoCloseReCharge(CloseRecharge msg)
        {
            RechargeViewModel.Instance.CloseRecharge(msg);
        }

        public static void DoOnRecvPayVideoWndRsp(ShowPayVideoWnd msg)
        {
            RechargeViewModel.Instance.ShowPayVideo(msg);
        }

        public static void DoOnRecvBuyEmoticonRsp(ShowBuyEmoticon msg)
        {
            RechargeViewModel.Instance.ShowBuyEmoticon(msg);
        }

        public static void DoOnRecvCommonH5UrlRsp(CommonOpenH5Url msg)
        {
            RechargeViewModel.Instance.OpenCommonH5(msg);
        }

        public static void DoOnRecvOpenWXAppletGameMsg(VelreNex.WeChatGame.OpenWXAppletGame msg)
        {
            WXGameVM.Instance.ShowWXAppletGameWnd(msg);
        }

        /// <summary>
        /// The ad environment of a request; kept by its id for the WeChat game page that asked.
        /// </summary>
        public static void DoOnRecvAdvEnvInfoRsp(PriviZa.WXGame.AdvEnvInfoRsp msg)
        {
            if (msg == null)
                return;
            AdvEnvInfos[msg.sReqId ?? ""] = msg.mapEnv;
            LogHelper.LogInfo($"AdvEnvInfoRsp reqId:{msg.sReqId}");
        }

        public static readonly ConcurrentDictionary<string, System.Collections.Generic.Dictionary<string, string>> AdvEnvInfos = new ConcurrentDictionary<string, System.Collections.Generic.Dictionary<string, string>>();
    }
}
