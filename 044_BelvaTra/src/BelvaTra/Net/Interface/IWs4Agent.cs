using System;
using System.Collections.Generic;
using Wup;
using Wup.Jce;
using ZENTERIX;

namespace BelvaTra.Net.Interface
{
    public class ErrorArgs : EventArgs
    {
        public Exception ex { get; private set; }

        public ErrorArgs(Exception e)
        {
            ex = e;
        }
    }

    public class DataArgs : EventArgs
    {
        public byte[] data { get; private set; }

        public DataArgs(byte[] d)
        {
            data = d;
        }
    }

    /// <summary>The answer to a group registration made through Mars, matched by lReqId.</summary>
    public class RegChatGroupRspArgs : EventArgs
    {
        public int iRet { get; set; }
        public long lReqId { get; set; }
        public bool bReg { get; set; }
        public string sGroups { get; set; } = "";
    }

    /// <summary>
    /// The push connection NetService opens (BelvaTra.WSAgent): a socket that carries bytes and
    /// tells when it opens, closes, fails and receives.
    /// </summary>
    public abstract class IWs4Agent
    {
        public event EventHandler EventOpened;
        public event EventHandler EventClosed;
        public event EventHandler<ErrorArgs> EventError;
        public event EventHandler<DataArgs> EventData;

        public abstract void Open(string uri);
        public abstract void Close();
        public abstract void Send(byte[] data, int offset, int length);

        protected void NotifyOpened()
        {
            EventOpened?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyClose()
        {
            EventClosed?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyError(ErrorArgs e)
        {
            EventError?.Invoke(this, e);
        }

        protected void NotifyData(DataArgs e)
        {
            EventData?.Invoke(this, e);
        }
    }

    /// <summary>
    /// The push connection through the Mars process: requests, groups and pushes go as whole
    /// messages, the framing being the Mars library's.
    /// </summary>
    public abstract class IMarsAgent : IWs4Agent
    {
        public event Action<WSPushMessage> EventPushData;
        public event Action<UniPacket> EventRspData;
        public event Action<RegChatGroupRspArgs> EventRegChatGroupRsp;
        public event Action<string> EventGuid;
        public event EventHandler EventPipeError;
        public event EventHandler EventPipeOk;

        public abstract bool IsMarsComponentEnable();
        public abstract void Init(string sUA, string sGuid, string sMid, bool bDev, string sLogPath, string sSDKUA);
        public abstract void Send(UniPacket packet);
        public abstract void Send(JceOutputStream os, int cmdid, int reqid);
        public abstract void JoinGroup(long pid, bool bJoin);
        public abstract void RegGroupByPid(long pid, bool bJoin, long lReqId);
        public abstract void RegGroup(string sGroup, bool bReg);
        public abstract void SetVertifyToken(long lUid, string sToken, int iTokenType);
        public abstract void RegP2PGroup(List<string> vGroups, bool bReg, long lReqId);
        public abstract int GetIPStack();
        public abstract void SetQuicEnable(bool bEnable);
        public abstract void SetExperimentInfo(string sExp);

        protected void NotifyPushData(WSPushMessage msg)
        {
            EventPushData?.Invoke(msg);
        }

        protected void NotifyRspData(UniPacket packet)
        {
            EventRspData?.Invoke(packet);
        }

        protected void NotifyRegChatGroupRsp(RegChatGroupRspArgs args)
        {
            EventRegChatGroupRsp?.Invoke(args);
        }

        protected void NotifyGuid(string sGuid)
        {
            EventGuid?.Invoke(sGuid);
        }

        protected void NotifyPipeError()
        {
            EventPipeError?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyPipeOk()
        {
            EventPipeOk?.Invoke(this, EventArgs.Empty);
        }
    }
}
