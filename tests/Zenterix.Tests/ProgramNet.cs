using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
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

    /// <summary>
    /// The wup gateway on loopback: the next request to one of the servants named. A request another test
    /// left retrying (a room's heartbeat, say) reaches whatever gateway is set then: it is refused, not taken.
    /// </summary>
    internal static class LoopbackWup
    {
        public static async Task<(HttpListenerContext ctx, UniPacket pack)> NextAsync(HttpListener http, Task<HttpListenerContext> pending, params string[] vServant)
        {
            while (true)
            {
                var ctx = await pending.WaitAsync(TimeSpan.FromSeconds(10));
                var body = new MemoryStream();
                await ctx.Request.InputStream.CopyToAsync(body);
                var pack = WupHelper.MakeupPacket(body.ToArray());
                if (Array.IndexOf(vServant, pack.ServantName) >= 0)
                    return (ctx, pack);
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                pending = http.GetContextAsync();
            }
        }
    }
}
