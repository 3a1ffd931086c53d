/*
 * Async wrapper for the commui getLiveSummary call. Unlike cloudgameui it uses Task.Run, so the
 * blocking wait inside Server.Req holds a default thread-pool thread until the response arrives.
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
    /// Taf Service = commui
    /// </summary>
    internal class commui
    {

        public static async Task<FuncResult<ZENTERIX.GetLiveSummaryRsp>> getLiveSummaryAsync(ZENTERIX.GetLiveSummaryReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<ZENTERIX.GetLiveSummaryReq, ZENTERIX.GetLiveSummaryRsp>.Req("commui", "getLiveSummary", req, tafReq);
            });
        }
    }
    #endregion
}
