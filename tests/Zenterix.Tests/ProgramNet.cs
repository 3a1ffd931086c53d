using System;
using System.Collections.Generic;
using BelvaTra.Net;
using BelvaTra.Net.Interface;
using Wup;

namespace Zenterix.Tests
{
    /// <summary>
    /// The programs' own request path for 165's requests: NetServiceJoin (as DaldeVio.exe and
    /// SolteRen.exe start it) hands them to 044's NetService, whose cross agent here keeps each
    /// packet sent; Answer hands a reply back as the main process does.
    /// </summary>
    internal sealed class ProgramNet : ICrossNetAgent, IDisposable
    {
        public readonly List<UniPacket> Packs = new List<UniPacket>();

        public ProgramNet()
        {
            Zenterix.DeployModel.NetServiceJoin.Start();
            NetService.Instance.CrossInit(this);
        }

        public void Answer(UniPacket req, UniPacket answer)
        {
            answer.RequestId = req.RequestId;
            NetService.Instance.OnCrossPacketResponse(answer);
        }

        public void SendPack(UniPacket pack) { lock (Packs) Packs.Add(pack); }
        public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall) { }
        public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall) { }
        public void RegP2PGroup(bool bReg, List<string> vGroup) { }

        public void Dispose()
        {
            NetService.Instance.CrossInit(null);
        }
    }
}
