/*
 * Sends a home-page push registration or deregistration for a pid, tid and sid over the message
 * bus, then posts a log line describing it. The command carries the user id from CenterInfo and
 * group names built from pid. Each step swallows exceptions and falls back to a default value
 * instead of throwing. Callers get the helper through Instance, which creates it on first use.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using MsgBus;
using System;
using System.Collections.Generic;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    class WSRegHelper
    {
        static WSRegHelper _instance = null;
        public static WSRegHelper Instance()
        {
            if ( null == _instance )
                _instance = new WSRegHelper();
            return _instance;
        }

        /// <summary>
        /// Returns true once both messages are posted and false if building or posting throws; true
        /// only means no exception occurred.
        /// </summary>
        public bool RegisterHomePageSignal(long pid, long tid, long sid, bool register)
        {
            try
            {
                HomePageTafRegister cmd = new HomePageTafRegister();
                cmd.lUid = GetUserId();
                cmd.lPid = pid;
                cmd.lTid = tid;
                cmd.lSid = sid;
                cmd.vGroupId = GetGroupId(pid);
                cmd.bRegister = register;

                CommImpl.Impl.PostMessage(cmd);
                string sLog = string.Format( "pid={0}, tid={1}, sid={2}, register={3}", pid, tid, sid, register);
                CommImpl.Impl.PostMessage(new TafLog(sLog, false));
                return true;
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        private long GetUserId()
        {
            try
            {
                // Falls back to 0 if the lookup throws, so the command can go out with a zero
                // lUid.
                return CenterInfo.Instance().UserId(false).lUid;
            }
            catch (System.Exception)
            {
            }

            return 0;
        }

        List<string> GetGroupId(long pid)
        {
            try
            {
                List<string> vGroup = new List<string>();
                // For pid 42 the list is live:42 then chat:42. A pid of 0 or below yields an empty
                // list, and null comes back only if an exception is caught.
                if (pid <= 0) return vGroup;

                vGroup.Add(string.Format("live:{0}", pid));
                vGroup.Add(string.Format("chat:{0}", pid));

                return vGroup;
            }
            catch (System.Exception)
            {

            }

            return null;
        }
    }
}
