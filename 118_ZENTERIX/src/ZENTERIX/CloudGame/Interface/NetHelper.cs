using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;

namespace Zenterix.CloudGame.Interface
{
    internal static class NetHelper
    {
        /// <summary>
        /// Sends one request through the app's NetService and waits for its answer.
        /// </summary>
        internal static Task<TafRsp> ReqAsync(UniPacket packet, ReqMode mode = ReqMode.Default)
        {
            return NetService.Instance.ReqAsync(new TafReq { reqPack = packet, eReqMode = mode });
        }
    }
}
