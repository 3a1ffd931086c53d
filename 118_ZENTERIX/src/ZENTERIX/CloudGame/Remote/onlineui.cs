/*
 * Async wrapper for the onlineui presenterHeartBeatNotify call, run on the default thread pool
 * through Task.Run. The response type argument is PresentHeartBeatReq, the same as the request, so
 * any reply is decoded into that structure.
 */
using System;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;

#pragma warning disable 1591

namespace Zenterix.CloudGame.Remote
{
    #region Async

    /// <summary>
    /// Taf Service = onlineui
    /// </summary>
    internal class onlineui
    {
        public static async Task<FuncResult<ZENTERIX.PresentHeartBeatReq>> presenterHeartBeatNotifyAsync(ZENTERIX.PresentHeartBeatReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<ZENTERIX.PresentHeartBeatReq, ZENTERIX.PresentHeartBeatReq>.Req("onlineui", "presenterHeartBeatNotify", req, tafReq);
            });
        }
    }
    #endregion
}
