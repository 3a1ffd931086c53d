using System;
using System.Collections.Generic;
using Wup;

namespace BelvaTra.Net.Interface
{
    /// <summary>
    /// The network of a process that has none of its own (the live room's SolteRen.exe): requests and
    /// group registrations go to the main process over its pipe, which sends them and answers.
    /// </summary>
    public interface ICrossNetAgent
    {
        void SendPack(UniPacket pack);

        void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall);

        void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall);

        void RegP2PGroup(bool bReg, List<string> vGroup);
    }
}
