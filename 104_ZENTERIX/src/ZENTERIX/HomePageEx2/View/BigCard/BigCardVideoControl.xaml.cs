/*
 * Turns playback callbacks from the TeldaVio player view into state on the shared HomePageVM
 * singleton, which drives the home page big card. The playback event handler tracks whether video
 * is flowing. After a stream switch it schedules a delayed check that refreshes the player up to
 * three times before marking a stream error, and the first rendered frame resets the failure
 * state. The other callbacks record pipe connection, H265 support, video size and on-demand
 * errors. Two public delegates let the owning view react to the first render and to stream state
 * changes.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using TeldaVio;
using BelvaTra.Tools;
using Zenterix.HomePageEx2.ViewModel;
using BelvaTra.UI;
using Zenterix.HomePageEx2.Model;
using System.Net.NetworkInformation;
using System.Windows.Controls;
using Microsoft.Win32;
using Zenterix.HomePageEx2.Helper;

namespace Zenterix.HomePageEx2.View.BigCard
{
    /// <summary>
    /// Player callback sink. Every handler writes straight to HomePageVM.Instance, so the view
    /// model holds all of the state.
    /// </summary>
    public class HYMPlayerViewEventCallbackImpl : TeldaVio.VALRIZAPlayerView.IHYMPlayerViewEventCallback
    {
        /// <summary>
        /// Raised with a null argument on the UI thread once the first keyframe has rendered.
        /// </summary>
        public Action<object> OnReadyRenderNotify;
        /// <summary>
        /// Receives the state and code from onStreamStateNotify unchanged.
        /// </summary>
        public Action<int, int> OnStreamStateNotify;
        /// <summary>
        /// 播放事件通知
        /// </summary>
        /// <param name="playEvent"></param>
        public void onPlayEventNoticeCallback(int playEvent)
        {
            switch (playEvent)
            {
                // End of stream and finished failover addresses set the running flag, so the next
                // switch event will arm the delayed check.
                case (int)HYMPlayEvent.EVENT_SEG_STREAM_END:
                case (int)HYMPlayEvent.EVENT_SEG_FAILOVER_REFLV://failover flv地址播放完毕
                case (int)HYMPlayEvent.EVENT_SEG_FAILOVER_REHLS://failover hls地址播放完毕
                    {
                        HomePageVM.Instance.bVideoProcessRuning = true;
                    }
                    break;
                case (int)HYMPlayEvent.EVENT_SEG_STREAM_SWITCH_START:
                case (int)HYMPlayEvent.EVENT_SEG_STREAM_SWITCH_END:
                    {
                        if (HomePageVM.Instance.bVideoProcessRuning)
                        {
                            // Records the tick of the switch event that armed the latest check.
                            _stopTick = Environment.TickCount64;
                            // Each armed check gets a new id, and only the newest one acts.
                            // Example: two switch events 300 ms apart schedule ids 1 and 2. Task 1
                            // fires, sees _curCountId is 2, and returns.
                            _curCountId += 1;
                            // The id travels as the task's state argument, boxed as a ulong, which
                            // is why it is cast back before the comparison.
                            DelayTaskHelp.Instance.AddTask(1200, async (object id) =>
                            {
                                if ((ulong)id != _curCountId)
                                    return;
                                // If a first keyframe or an end/failover event set the flag during
                                // the 1200 ms wait, playback recovered and nothing is done.
                                if (HomePageVM.Instance.bVideoProcessRuning == false)
                                {
                                    try
                                    {
                                        DateTime now = DateTime.Now;
                                        var currentTick = Environment.TickCount64;
                                        var lastRenderTick = HomePageVM.Instance.BegRenderTick;
                                        var isLinked = NetworkInterface.GetIsNetworkAvailable();
                                        LogHelper.LogInfo($"Refresh Info: {now}, tick:{currentTick}, lastRenderTick:{lastRenderTick}, uRenderBegTick:{HomePageVM.Instance.BegRenderTick},{currentTick - lastRenderTick},{currentTick - HomePageVM.Instance.BegRenderTick}");
                                        // The count allows refreshes at values 0, 1 and 2, so
                                        // three refreshes happen before the card shows a stream
                                        // error. Only the no-data break event below resets the
                                        // count.
                                        if (HomePageVM.Instance.iRefreshPlayCount < 3)
                                        {
                                            HomePageVM.Instance.iRefreshPlayCount++;
                                            // Adds 500 ms on top of the 1200 ms delay, so a
                                            // refresh lands about 1.7 s after the switch event.
                                            await Task.Delay(500);
                                            HomePageVM.Instance.RefreshBigCardPlayer();
                                        }
                                        else
                                        {
                                            HomePageVM.Instance.eBigCardState = HomePageVM.BigCardLiveStateType.kStreamError;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        LogHelper.LogError(e.ToString());
                                    }
                                }
                                
                            }, _curCountId);
                        }
                        HomePageVM.Instance.bVideoProcessRuning = false;
                    }
                    break;
                // Pipe errors are only logged, with the time passed since the last render start.
                case (int)HYMPlayEvent.EVENT_PIPE_ERROR:
                    {
                        DateTime now = DateTime.Now;
                        var currentTick = Environment.TickCount64;
                        var lastRenderTick = HomePageVM.Instance.BegRenderTick;
                        var isLinked = NetworkInterface.GetIsNetworkAvailable();
                        LogHelper.LogInfo($"error Info: {now}, tick:{currentTick}, lastRenderTick:{lastRenderTick}, uRenderBegTick:{HomePageVM.Instance.BegRenderTick},{currentTick - lastRenderTick},{currentTick - HomePageVM.Instance.BegRenderTick}");
                    }
                    break;
                // Setting the running flag here is what makes a pending switch check return
                // without acting. Zeroing NoLiveingStreamTryCount gives onVodPlayError its two
                // retries back.
                case (int)HYMPlayEvent.EVENT_VANE_FIRST_KEYFRAME_TO_RENDER://首帧
                    {
                        HomePageVM.Instance.BegRenderTick = Environment.TickCount64;
                        HomePageVM.Instance.bVideoProcessRuning = true;
                        HomePageVM.Instance.bIsPaused = false;
                        HomePageVM.Instance.NoLiveingStreamTryCount = 0;
                        //重置大卡播放失败状态
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                         {
                             HomePageVM.Instance.eBigCardState = HomePageVM.BigCardLiveStateType.kNormal;
                             OnReadyRenderNotify?.Invoke(null);
                             HomePageVM.Instance.CleanRetryCache();
                         });
                    }
                    break;
                // Zeroes the render start tick and the refresh count, and clears the running flag.
                // A later switch check therefore starts with three fresh refresh attempts.
                case (int)HYMPlayEvent.EVENT_VANE_GAMELIVENODATASTREAMBREAK://EVENT_VANE_GAMELIVENODATASTREAMBREAK
                    {
                        HomePageVM.Instance.StopRenderTick = Environment.TickCount64;
                        HomePageVM.Instance.BegRenderTick = 0;
                        HomePageVM.Instance.iRefreshPlayCount = 0;
                        HomePageVM.Instance.bVideoProcessRuning = false;
                    }
                    break; 
            }
            // Every playback event, including values with no case, marks the pipe as connected.
            // onPipeBrokenNotify is the only handler that clears it.
            HomePageVM.Instance.bPlayPipeConected = true;
            LogHelper.LogInfo("****播放事件通知：**** " + playEvent.ToString());
        }

        /// <summary>
        /// 流状态通知
        /// </summary>
        /// <param name="state">状态</param>
        /// <param name="code">代码</param>
        public void onStreamStateNotify(int state, int code)
        {
            // The subscriber is called before the log line is written.
            OnStreamStateNotify?.Invoke(state, code);
            LogHelper.LogInfo("流状态通知：状态 - " + state.ToString() + "，代码 - " + code.ToString());
        }

        /// <summary>
        /// 管道断开
        /// </summary>
        public void onPipeBrokenNotify()
        {
            // Cleared here and set again by onPipeConnectedNotify or by any playback event.
            HomePageVM.Instance.bPlayPipeConected = false;
            LogHelper.LogInfo("管道断开通知");
        }

        /// <summary>
        /// 当前是否支持h265能力
        /// </summary>
        /// <param name="iSwitch">1:支持，0:不支持</param>
        public void onPlayerIsSupportH265Notify(int iSwitch)
        {
            // Only 1 counts as support. Any other value, such as 2 or -1, stores false.
            HomePageVM.Instance.bPlayerSupportH265 = iSwitch == 1 ? true : false;
            LogHelper.LogInfo("当前是否支持H265能力: " + iSwitch.ToString());
            return;
        }
        /// <summary>
        /// 播放器视频宽高通知
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public void onPlayVideoAreaInfo(int w, int h)
        {
            // Width and height are stored as reported, with no checking.
            HomePageVM.Instance.sVideoArea.Width = w;
            HomePageVM.Instance.sVideoArea.Height = h;
            LogHelper.LogInfo("当前视频宽高: w =  " + w.ToString() + "h = " + h.ToString());
            return;
        }
        /// <summary>
        /// 点播播放状态变化通知
        /// </summary>
        /// <param name="state"></param>
        public void onVodPlayStateChange(int state)
        {
            LogHelper.LogInfo("当前点播播放状态: " + state.ToString());
        }
        /// <summary>
        /// 点播播放出错
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="statusCode">保留字段</param>
        public void onVodPlayError(int errorCode, int statusCode)
        {
            // The error state is set before any retry, so the card shows an error until a first
            // keyframe sets it back to kNormal.
            HomePageVM.Instance.eBigCardState = HomePageVM.BigCardLiveStateType.kStreamError;
            LogHelper.LogInfo("当前点播播放出错啦: errorCode " + errorCode.ToString());
            // Values 0 and 1 pass, so at most two retries happen between first keyframes.
            if (HomePageVM.Instance.NoLiveingStreamTryCount < 2)
            {
                HomePageVM.Instance.NoLiveingStreamTryCount += 1;
                HomePageVM.Instance.RetryPlayBigCard();
            }
            return;
        }
        /// <summary>
        /// 点播缓冲进度
        /// </summary>
        /// <param name="persent"></param>
        public void onVodPlayBufferingChange(int persent)
        {
            LogHelper.LogInfo("当前点播缓冲进度: persent " + persent.ToString());
        }
        /// <summary>
        /// 点播播放总时间
        /// </summary>
        /// <param name="totalTime"></param>
        public void onVodPlayTotalTime(int totalTime)
        {
            LogHelper.LogInfo("当前点播总时长: totalTime " + totalTime.ToString());
        }
        /// <summary>
        /// 点播当前播放时间
        /// </summary>
        /// <param name="playedTime"></param>
        public void onVodPlayPlayedTimeChange(int playedTime)
        {
            // Played-time updates are ignored, not even logged.
            return;
        }
        
        /// <summary>
        /// 管道连接通知
        /// </summary>
        public void onPipeConnectedNotify()
        {
            // Counterpart of onPipeBrokenNotify.
            HomePageVM.Instance.bPlayPipeConected = true;
            LogHelper.LogInfo("管道连接通知");
        }

        //内部参数
        public long _stopTick = 0;
        /// <summary>
        /// Generation counter compared by the delayed tasks scheduled in onPlayEventNoticeCallback.
        /// It is incremented without a lock.
        /// </summary>
        public ulong _curCountId = 0;
    }
}
