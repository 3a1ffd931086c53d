/*
 * Async wrappers for the cloudgameui service. Each method runs the blocking Server.Req on one
 * scheduler shared by the whole class and awaits the FuncResult, so the caller's thread is not
 * held during the remote call. Every method passes the service name plus a function name matching
 * its own, and the methods differ only in request and response types. From getCloudGameInfoAsync
 * onward, callers may also supply their own TafReq.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Net;
using BelvaTra.Scheduler;
using Wup;

#pragma warning disable 1591

namespace Zenterix.CloudGame.Remote
{
    #region Async

    /// <summary>
    /// Taf Service = cloudgameui
    /// </summary>
    internal class cloudgameui
    {
        /// <summary>
        /// Lazy defers creating the scheduler until the first request. In its default thread-safe
        /// mode it creates the scheduler only once, even if several first calls race.
        /// </summary>
        private static readonly Lazy<TaskScheduler> _taskScheduler = new Lazy<TaskScheduler>(() =>
        {
            return TaskService.CreateNewScheduler(5, ThreadPriority.BelowNormal);
        });

        /// <summary>
        /// This method and the next three take no TafReq, so Server.Req always builds a fresh one.
        /// </summary>
        public static async Task<FuncResult<ZENTERIX.ExitCloudGameQueueRsp>> exitCloudGameQueueAsync(ZENTERIX.ExitCloudGameQueueReq req)
        {
            // StartNew with an explicit scheduler, rather than Task.Run, places the blocking wait
            // on this class's scheduler instead of the default pool. CancellationToken.None means
            // a queued call cannot be cancelled.
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.ExitCloudGameQueueReq, ZENTERIX.ExitCloudGameQueueRsp>.Req("cloudgameui", "exitCloudGameQueue", req);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        public static async Task<FuncResult<ZENTERIX.StartCloudGameRsp>> startCloudGameAsync(ZENTERIX.StartCloudGameReq req)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.StartCloudGameReq, ZENTERIX.StartCloudGameRsp>.Req("cloudgameui", "startCloudGame", req);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        public static async Task<FuncResult<ZENTERIX.StopCloudGameRsp>> stopCloudGameAsync(ZENTERIX.StopCloudGameReq req)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.StopCloudGameReq, ZENTERIX.StopCloudGameRsp>.Req("cloudgameui", "stopCloudGame", req);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        public static async Task<FuncResult<ZENTERIX.EnterCloudGameQueueRsp>> enterCloudGameQueueAsync(ZENTERIX.EnterCloudGameQueueReq req)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.EnterCloudGameQueueReq, ZENTERIX.EnterCloudGameQueueRsp>.Req("cloudgameui", "enterCloudGameQueue", req);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        /// <summary>
        /// Passing null makes Server.Req create a TafReq. A supplied object has its reqPack
        /// overwritten and gains another OnCallRsp handler.
        /// </summary>
        public static async Task<FuncResult<ZENTERIX.GetCloudGameBaseInfoRsp>> getCloudGameInfoAsync(ZENTERIX.GetCloudGameBaseInfoReq req, TafReq tafReq = null)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.GetCloudGameBaseInfoReq, ZENTERIX.GetCloudGameBaseInfoRsp>.Req("cloudgameui", "getCloudGameInfo", req, tafReq);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        public static async Task<FuncResult<ZENTERIX.CloudGameHeartBeatRsp>> cloudGameHeartBeatAsync(ZENTERIX.CloudGameHeartBeatReq req, TafReq tafReq = null)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.CloudGameHeartBeatReq, ZENTERIX.CloudGameHeartBeatRsp>.Req("cloudgameui", "cloudGameHeartBeat", req, tafReq);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        /// <summary>
        /// The result's rsp holds data only when iSuccess is 0 and a response packet decoded.
        /// Otherwise it is default and only the status fields are meaningful.
        /// </summary>
        public static async Task<FuncResult<ZENTERIX.OnCloudGameQueueHeartBeatRsp>> onCloudGameQueueHeartBeatAsync(ZENTERIX.OnCloudGameQueueHeartBeatReq req, TafReq tafReq = null)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.OnCloudGameQueueHeartBeatReq, ZENTERIX.OnCloudGameQueueHeartBeatRsp>.Req("cloudgameui", "onCloudGameQueueHeartBeat", req, tafReq);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        public static async Task<FuncResult<ZENTERIX.GetCloudGameConfigInfoRsp>> getCloudGameConfigInfoAsync(ZENTERIX.GetCloudGameConfigInfoReq req, TafReq tafReq = null)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.GetCloudGameConfigInfoReq, ZENTERIX.GetCloudGameConfigInfoRsp>.Req("cloudgameui", "getCloudGameConfigInfo", req, tafReq);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        public static async Task<FuncResult<ZENTERIX.GetCloudGameMappingInfoRsp>> getCloudGameMappingInfoAsync(ZENTERIX.GetCloudGameMappingInfoReq req, TafReq tafReq = null)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.GetCloudGameMappingInfoReq, ZENTERIX.GetCloudGameMappingInfoRsp>.Req("cloudgameui", "getCloudGameMappingInfo", req, tafReq);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        /// <summary>
        /// Like the others, this returns once the response has been handled. No retry happens here,
        /// so a failed query must be repeated by the caller.
        /// </summary>
        public static async Task<FuncResult<ZENTERIX.GetUserCloudGameQueueInfoRsp>> getUserCloudGameQueueInfoAsync(ZENTERIX.GetUserCloudGameQueueInfoReq req, TafReq tafReq = null)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.GetUserCloudGameQueueInfoReq, ZENTERIX.GetUserCloudGameQueueInfoRsp>.Req("cloudgameui", "getUserCloudGameQueueInfo", req, tafReq);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }

        public static async Task<FuncResult<ZENTERIX.GetUserRunningGameRsp>> getUserRunningGameAsync(ZENTERIX.GetUserRunningGameReq req, TafReq tafReq = null)
        {
            return await Task.Factory.StartNew(() =>
            {
                return Server<ZENTERIX.GetUserRunningGameReq, ZENTERIX.GetUserRunningGameRsp>.Req("cloudgameui", "getUserRunningGame", req, tafReq);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler.Value);
        }
    }
    #endregion
}
