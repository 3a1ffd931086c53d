// Stand-in for SignalImpl, the C++/CLI binding of the native Mars signalling library that
// QuaviNia.exe drives; neither the binding's body nor the library is in the code. It opens no
// connection: it reports the push connection as down, and sends and registrations go nowhere.
using System;
using System.Collections.Generic;

namespace SignalWrapper
{
    public class SignalImpl
    {
        public event Action<byte[], long> OnRequest;
        public event EventRequsetReport OnRequestReport;
        public event Action<long, byte[], long> OnPush;
        public event Action<bool> OnWsState;
        public event Action<bool, int, byte[], long> OnRegisterChatGroup;
        public event EventRegP2PGroup OnRegP2PGroup;
        public event EventMarsLogMsg OnMarsLogMsg;
        public event EventGuid OnMarsGuid;

        public void InitWrapperEx(string sUA, string sGuid, string sDeviceId, bool bDev, string sLogPath, string sHeaders, string sABExperiment)
        {
            OnMarsLogMsg?.Invoke("no Mars library in this build, ua:" + sUA);
            OnWsState?.Invoke(false);
        }

        public void UnInit()
        {
        }

        /// <summary>-1: not sent, as there is no connection.</summary>
        public int ReqSend(string sBody, int iReqId, int iCmd)
        {
            return -1;
        }

        public int ReqJceSend(string sBody, int iCmdId)
        {
            return -1;
        }

        public void JoinGroupByPid(long lPid, long lReqId)
        {
        }

        public void QuitGroupByPid(long lPid, long lReqId)
        {
        }

        public void RegistGroup(string sGroup, bool bReg)
        {
        }

        public void RegistGroupsBatch(List<string> vGroup, bool bReg)
        {
        }

        public void SetVerifyToken(long lUid, int iTokenType, string sToken)
        {
        }

        public void RegP2PGroup(bool bReg, string sGroups, long lReqId)
        {
        }

        public void SetExperiment(string sExperiment)
        {
        }

        public void SetQuicEnable(bool bEnable)
        {
        }

        public int GetIpStack()
        {
            return 0;
        }
    }
}
