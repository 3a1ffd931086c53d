/*
 * Posts signal register and unregister requests for a pid and reads two sign-related keys from the
 * dynamic config. RegisterSignal fills a TafRegister with the logged-in user id and the group ids
 * derived from the pid, then posts it on the message bus. ReadRegisterDynamicConfig sends a
 * getDynamicConfig request, and OnReadRegisterDynamicConfigAction parses the reply into a
 * SignRegConfigNotice. Both paths use the loginProxy captured when the single instance is created.
 */
using ZENTERIX;
using System;
using System.Collections.Generic;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdNet;
using Wup;

namespace Zenterix.WatchFrame.ViewModel
{
    class WSRegHelper
    {
        static WSRegHelper _instance = null;
        /// <summary>
        /// Captured once, when the instance is built.
        /// </summary>
        Zenterix.MessageBus.Login.LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
        public static WSRegHelper Instance()
        {
            return _instance ?? (_instance = new WSRegHelper());
        }

        /// <summary>
        /// Returns true once the request and its log entry are posted, and false only when building
        /// or posting throws. The result says nothing about the server's answer.
        /// </summary>
        public bool RegisterSignal(long pid, long tid, long sid, bool register, string sTraceSource = "", bool bAnchor = false)
        {
            try
            {
                TafRegister req = new TafRegister();
                req.lUid = GetUserId();
                req.lPid = pid;
                req.lTid = tid;
                req.lSid = sid;
                req.vGroupId = GetGroupId(pid);
                req.bRegister = register;
                req.bAnchor = bAnchor;
                req.sTraceSource = sTraceSource;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);

                string str = string.Format("pid={0}, tid={1}, sid={2}, register={3}", pid, tid, sid, register);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(str, false));
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Gives 0 when there is no proxy or no LoginArgs, or when reading them throws.
        /// </summary>
        long GetUserId()
        {
            try
            {
                if (loginProxy == null || loginProxy.LoginArgs == null)
                {
                    return 0;
                }
                return loginProxy.LoginArgs.lUid;
            }
            catch (Exception)
            {

            }
            return 0;
        }
        /// <summary>
        /// A pid of 123 yields "live:123" and "chat:123", while a pid of 0 or less yields an empty
        /// list, so no group is sent.
        /// </summary>
        List<string> GetGroupId(long pid) 
        {
            try
            {
                List<string> res = new List<string>();
                if (pid<=0)
                    return res;
                res.Add(string.Format("live:{0}", pid));
                res.Add(string.Format("chat:{0}", pid));
                return res;
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// The reply arrives later in OnReadRegisterDynamicConfigAction. Any failure while building
        /// the request, such as a null loginProxy, is swallowed without a log.
        /// </summary>
        public void ReadRegisterDynamicConfig()
        {
            try
            {
                GetDynamicConfigReq req = new GetDynamicConfigReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.mpParams = new Dictionary<string, string>();
                req.mpParams.Add("client_type", "pc_exe");
                TafReq reqPack = new TafReq();
                reqPack.Pack = WupHelper.MakeupPacket(req, "mobileui", "getDynamicConfig");
                reqPack.act = OnReadRegisterDynamicConfigAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(reqPack);
            }
            catch
            {
            }
        }

        void OnReadRegisterDynamicConfigAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("packet is null"), false));
                    return;
                }

                GetDynamicConfigRsp rsp = WupHelper.PacketToResp<GetDynamicConfigRsp>(packet);

                if (rsp == null || rsp.mpConfig == null)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("rsp is null or rsp.mpConfig is null"), false));
                    return;
                }

                // Both keys must be present, or no notice is posted at all.
                if (!rsp.mpConfig.ContainsKey("PCExeNewSignSwitch") || !rsp.mpConfig.ContainsKey("PCExeNewSignPUid"))
                    return;
                // Only the exact string "1" turns the switch on.
                bool NewSignSwitch = rsp.mpConfig["PCExeNewSignSwitch"] == "1";
                List<long> NewSignPUid = new List<long>();
                string vpUid = rsp.mpConfig["PCExeNewSignPUid"];
                // An empty value or "-1" gives an empty list, and "101,202" gives 101 and 202. Any
                // entry that long.Parse rejects throws, so neither the notice nor the log is
                // posted.
                if (!string.IsNullOrEmpty(vpUid) && vpUid != "-1")
                {
                    foreach (string item in vpUid.Split(','))
                    {
                        NewSignPUid.Add(long.Parse(item));
                    }
                }
                SignRegConfigNotice notice = new SignRegConfigNotice();
                notice.NewSignSwitch = NewSignSwitch;
                notice.NewSignPUid = NewSignPUid;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(notice);

                // The log records only the switch value.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(NewSignSwitch.ToString(), false));
            }
            catch (Exception)
            {
            }
        }
    }
}
