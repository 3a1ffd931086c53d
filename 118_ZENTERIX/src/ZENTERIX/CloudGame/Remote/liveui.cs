/*
 * Async wrappers for the liveui service. Each one runs the blocking Server.Req on the default
 * thread pool through Task.Run and forwards an optional TafReq. The change-live-info and
 * begin-live calls use request and response types from the assembly bound to the extern alias
 * jiaoyou. The other calls use the ZENTERIX types from the default references, so the alias
 * decides which assembly's namespace supplies each message.
 */
extern alias jiaoyou;
using System;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;

#pragma warning disable 1591

namespace Zenterix.CloudGame.Remote
{
    #region Async

    /// <summary>
    /// Taf Service = liveui
    /// </summary>
    internal class liveui
    {
        /// <summary>
        /// The jiaoyou:: prefix makes these types resolve in the aliased assembly, not the global
        /// one.
        /// </summary>
        public static async Task<FuncResult<jiaoyou::ZENTERIX.ChangeLiveInfoRsp>> changeLiveInfoAsync(jiaoyou::ZENTERIX.ChangeLiveInfoReq req, TafReq tafReq = null)
        {
            // Each call keeps one pool thread blocked for the length of the remote request, so
            // concurrent calls block that many threads.
            return await Task.Run(() =>
            {
                return Server<jiaoyou::ZENTERIX.ChangeLiveInfoReq, jiaoyou::ZENTERIX.ChangeLiveInfoRsp>.Req("liveui", "changeLiveInfo", req, tafReq);
            });
        }

        /// <summary>
        /// The remote function name is passed as written. A mismatch with the service would only
        /// show up as a failed FuncResult at run time.
        /// </summary>
        public static async Task<FuncResult<ZENTERIX.LiveAnnouncementSettingRsp>> setPresenterLiveAnnouncementAsync(ZENTERIX.LiveAnnouncementSettingReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<ZENTERIX.LiveAnnouncementSettingReq, ZENTERIX.LiveAnnouncementSettingRsp>.Req("liveui", "setPresenterLiveAnnouncement", req, tafReq);
            });
        }
        public static async Task<FuncResult<ZENTERIX.LiveAnnouncementFetchRsp>> getPresenterLiveAnnouncementAsync(ZENTERIX.LiveAnnouncementFetchReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<ZENTERIX.LiveAnnouncementFetchReq, ZENTERIX.LiveAnnouncementFetchRsp>.Req("liveui", "getPresenterLiveAnnouncement", req, tafReq);
            });
        }
        /// <summary>
        /// Nothing here orders endLive against beginLive. Each is an independent request, and the
        /// caller must sequence them.
        /// </summary>
        public static async Task<FuncResult<ZENTERIX.EndLiveRsp>> endLiveAsync(ZENTERIX.EndLiveReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<ZENTERIX.EndLiveReq, ZENTERIX.EndLiveRsp>.Req("liveui", "endLive", req, tafReq);
            });
        }

        public static async Task<FuncResult<jiaoyou::ZENTERIX.BeginLiveRsp>> beginLiveAsync(jiaoyou::ZENTERIX.BeginLiveReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<jiaoyou::ZENTERIX.BeginLiveReq, jiaoyou::ZENTERIX.BeginLiveRsp>.Req("liveui", "beginLive", req, tafReq);
            });
        }

        public static async Task<FuncResult<ZENTERIX.GetPresenterVeriInfoRsp>> getPresenterVeriInfoAsync(ZENTERIX.GetPresenterVeriInfoReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<ZENTERIX.GetPresenterVeriInfoReq, ZENTERIX.GetPresenterVeriInfoRsp>.Req("liveui", "getPresenterVeriInfo", req, tafReq);
            });
        }

        /// <summary>
        /// As elsewhere, check iSuccess for 0 before reading rsp, because every failure leaves it
        /// at its default.
        /// </summary>
        public static async Task<FuncResult<ZENTERIX.GetLivingInfoRsp>> getLivingInfoAsync(ZENTERIX.GetLivingInfoReq req, TafReq tafReq = null)
        {
            return await Task.Run(() =>
            {
                return Server<ZENTERIX.GetLivingInfoReq, ZENTERIX.GetLivingInfoRsp>.Req("liveui", "getLivingInfo", req, tafReq);
            });
        }
    }
    #endregion
}
