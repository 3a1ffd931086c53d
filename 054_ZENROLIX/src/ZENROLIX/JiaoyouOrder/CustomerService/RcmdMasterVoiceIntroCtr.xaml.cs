/*
 * Voice-intro control for a recommended master card: it takes its MsgItem from DataContext, and
 * each accepted click toggles between playing and stopping the intro audio. Playing launches
 * ZenterixAudioPlayer.exe from the directory of the running executable with a Base64 Jce StartArgs
 * argument, on a thread-pool thread that waits for the process to exit and then resets the UI
 * through the dispatcher. The UI side swaps the play and stop images and runs a looping frame
 * animation whose frames sit in a static list shared by all instances. bPlaying, lLastClickTick
 * and _processPlayer link the click, worker and stop paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Wup.Jce;
using ZENROLIX.Model;

namespace ZENROLIX.JiaoyouOrder.CustomerService
{
    /// <summary>
    /// 语音介绍控件
    /// </summary>
    public partial class RcmdMasterVoiceIntroCtr : UserControl
    {
        public RcmdMasterVoiceIntroCtr()
        {
            InitializeComponent();
            // DataContext is read in the Loaded handler; the constructor itself never reads it.
            this.Loaded += RcmdMasterVoiceIntroCtr_Loaded;
        }

        #region 变量


        /// <summary>
        /// 消息
        /// </summary>
        private MsgItem msg = null;

        /// <summary>
        /// 是否在播放
        /// </summary>
        private bool bPlaying=false;
        #endregion

        #region 加载

        

        /// <summary>
        /// 加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RcmdMasterVoiceIntroCtr_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // msg is set only once: after the first Loaded with a MsgItem context, later
                // Loaded events or DataContext changes do not replace it.
                if (this.msg == null && this.DataContext != null && this.DataContext is MsgItem)
                {
                    this.msg = this.DataContext as MsgItem;
                }
            }
            catch { }
        }
        #endregion


        #region UI动画

        /// <summary>
        /// 播放动画所需数据
        /// </summary>
        static List<BitmapImage> vFrameImages = null;

        /// <summary>
        /// 取语音波动画帧
        /// </summary>
        private ObjectAnimationUsingKeyFrames animFrames = null;

        /// <summary>
        /// 故事版（动画容器）
        /// </summary>
        private Storyboard storyboard = new Storyboard();
        
        /// <summary>
        /// 开始播放动画
        /// </summary>
        private void StartAnimation()
        {
            try
            {
                // Frames are loaded once per process and keyframes are built once per control, so
                // repeated starts reuse both.
                this.LoadAnimationFrames();
                // With no frames available the method returns early; the play and stop images
                // still switch, and only the wave animation is missing.
                if (RcmdMasterVoiceIntroCtr.vFrameImages == null || RcmdMasterVoiceIntroCtr.vFrameImages.Count == 0)
                {
                    return;
                }
                this.InitAnimationKeyFrames();
                if (this.animFrames == null)
                {
                    return;
                }
                // StopAnimation clears Children, so each start adds the same animFrames back
                // exactly once before Begin.
                this.storyboard.Children.Add(this.animFrames);
                this.storyboard.Begin();
            }
            catch { }
        }

        /// <summary>
        /// 停止动画
        /// </summary>
        private void StopAnimation()
        {
            try
            {
                // There is nothing to stop if no animation was ever added, e.g. when the frames
                // failed to load.
                if (this.storyboard != null && this.storyboard.Children.Count > 0)
                {
                    this.storyboard.Stop();
                    this.storyboard.Children.Clear();
                }
            }
            catch { }
        }
        #endregion

        #region UI

        /// <summary>
        /// 更新ui 显示为播放状态
        /// </summary>
        private void UpdateUIToPlayState()
        {
            try
            {
                // bPlaying is the flag that Button_Click and the worker's completion callback read
                // to choose between stop and play.
                this.bPlaying = true;
                this.imgPlay.Visibility = Visibility.Collapsed;
                this.imgStop.Visibility = Visibility.Visible;
                this.StartAnimation();
            }
            catch { }
        }

        /// <summary>
        /// 更新ui 显示为非播放状态
        /// </summary>
        private void UpdateUIToStopState()
        {
            try
            {
                this.bPlaying = false;
                this.imgPlay.Visibility = Visibility.Visible;
                this.imgStop.Visibility = Visibility.Collapsed;
                this.StopAnimation();
            }
            catch { }
        }
        #endregion

        #region 操作
        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a loaded message or its OfficialRcmdMasterInfo card there is no URL to
                // play, so the click is ignored.
                if (this.msg == null || this.msg.OfficialRcmdMasterInfo == null)
                {
                    return;
                }
                long currentTick = Environment.TickCount64;
                // Clicks within 1000 ms of the last accepted one are dropped: if a click is
                // accepted at tick 5000, one at 5600 is ignored and one at 6100 is accepted. Only
                // accepted clicks move lLastClickTick.
                if (currentTick - this.lLastClickTick < 1000)
                {
                    return;
                }
                this.lLastClickTick = currentTick;
                if (this.bPlaying)
                {
                    // The UI is switched first, so bPlaying is already false when the worker's
                    // callback runs after the killed process exits, and the callback then leaves
                    // the UI alone.
                    this.UpdateUIToStopState();
                    this.StopAudio();
                }
                else
                {
                    // The play state is shown at once; PlayAudioAsync reverts it to stopped if the
                    // player cannot be found or started.
                    this.UpdateUIToPlayState();
                    this.PlayAudioAsync();
                }
            }
            catch { }
        }

        /// <summary>
        /// 上次点击的tick， 作用是防抖，不然语音播放器启动过程中再点击了，会开启多个播放器
        /// </summary>
        private long lLastClickTick = 0;

        /// <summary>
        /// 加载动画帧
        /// </summary>
        private void LoadAnimationFrames()
        {
            try
            {
                // The list is built once for all instances. If every image fails it stays empty
                // and is not reloaded, since only null triggers loading.
                if (RcmdMasterVoiceIntroCtr.vFrameImages != null)
                {
                    return;
                }
                RcmdMasterVoiceIntroCtr.vFrameImages = new List<BitmapImage>();
                // i runs from 1 to 12 and the D2 format pads it, giving file names 01.png through
                // 12.png.
                for (int i = 1; i < 13; i++)
                {
                    var image = ImageFunc.GetImageCacheFromApplication($"pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/CustomerService/VoiceAnimation/{i.ToString("D2")}.png");
                    // Images that cannot be loaded are skipped, so the list can hold fewer than 12
                    // frames.
                    if (image != null)
                    {
                        RcmdMasterVoiceIntroCtr.vFrameImages.Add(image);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 初始化动画帧
        /// </summary>
        private void InitAnimationKeyFrames()
        {
            try
            {
                if (this.animFrames != null)
                {
                    return;
                }
                animFrames = new ObjectAnimationUsingKeyFrames();
                ///重复播放
                animFrames.RepeatBehavior = RepeatBehavior.Forever;
                // The animation swaps the Source property of imgVoice, one bitmap per keyframe.
                Storyboard.SetTargetProperty(animFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(animFrames, this.imgVoice);
                int idx = 0;
                foreach (var item in RcmdMasterVoiceIntroCtr.vFrameImages)
                {
                    DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                    // Frames are 80 ms apart, so frame 0 is at 0 ms and frame 11 at 880 ms;
                    // RepeatBehavior.Forever restarts the sequence after the last keytime.
                    keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(idx * 80));
                    keyFrame.Value = item;
                    this.animFrames.KeyFrames.Add(keyFrame);
                    idx++;
                }
            }
            catch { }
        }
        #endregion

        #region 播放

        /// <summary>
        /// 通过新线程播放语音
        /// </summary>
        private void PlayAudioAsync()
        {
            try
            {
                // Any player left from an earlier play is killed before a new one is launched.
                this.StopAudio();
                string sPlayerPath = "";
                // The player executable is looked up in the directory of the current process's
                // main module.
                ProcessModule currentProcessModule = Process.GetCurrentProcess().MainModule;
                if (currentProcessModule == null)
                {
                    this.UpdateUIToStopState();
                    return;
                }
                string directioryName = System.IO.Path.GetDirectoryName(currentProcessModule.FileName);
               
                sPlayerPath = System.IO.Path.Combine(directioryName, "ZenterixAudioPlayer.exe");
                // If the player is missing, the error is logged and the UI returns to the stopped
                // state without starting the worker.
                if (!File.Exists(sPlayerPath))
                {
                    LogHelper.LogError("audio player path no exist! path:" + sPlayerPath);
                    this.UpdateUIToStopState();
                    return;
                }
                // The launch and the blocking WaitForExit run on a thread-pool thread so the UI
                // thread is not held while the audio plays.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        var voiceIntroCard = this.msg.OfficialRcmdMasterInfo;
                        int lTimeoutMS = 0;
                        //放个锁，否则可能导致打开两个播放器
                        lock (this.objLock)
                        {
                            try
                            {
                                // StartArgs carries client type 0, volume 100 and the card's
                                // voice-intro URL.
                                var jceStruct = new QuaviLix.StartArgs();
                                jceStruct.iHyAudioClientType = 0;
                                jceStruct.iVolume = 100;
                                jceStruct.sUrl = voiceIntroCard.sVoiceIntroUrl;
                                // The serialized struct goes to the player as one Base64
                                // command-line argument.
                                string parame = RcmdMasterVoiceIntroCtr.ConvertToBase64<QuaviLix.StartArgs>(jceStruct);
                                this._processPlayer = Process.Start(sPlayerPath, parame);
                            }
                            catch (Exception ex)
                            {
                                // A start failure resets the UI through the dispatcher, because
                                // controls may only be touched on the UI thread. The bPlaying
                                // check skips the reset if the user has already stopped.
                                Application.Current.Dispatcher.InvokeAsync(() =>
                                {
                                    try
                                    {
                                        //播放器异常了
                                        if (this.bPlaying)
                                        {
                                            this.UpdateUIToStopState();
                                        }
                                    }
                                    catch (Exception realEx)
                                    {
                                        LogHelper.LogError($"error:{realEx}");
                                    }
                                });
                                LogHelper.LogError($"error:{ex}");
                            }
                        }
                        // The wait allows the intro length plus 30 seconds, e.g.
                        // iVoiceIntroSeconds 15 gives (15 + 30) * 1000 = 45000 ms.
                        lTimeoutMS = (voiceIntroCard.iVoiceIntroSeconds + 30) * 1000;
                        // WaitForExit returns when the player exits, when StopAudio kills it, or
                        // when the timeout elapses.
                        if (this._processPlayer != null && !this._processPlayer.HasExited)
                        {
                            this._processPlayer.WaitForExit(lTimeoutMS);
                        }
                        this._processPlayer = null;
                        //播放完了，设置ui状态
                        Application.Current.Dispatcher.InvokeAsync(() =>
                        {
                            try { 
                            // The UI is reset only if it still shows playing; after a user stop
                            // bPlaying is already false and nothing changes.
                            if (this.bPlaying)
                            {
                                this.UpdateUIToStopState();
                            }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError($"error:{ex}");
                            }
                        });
                    }
                    catch{ }
                });
            }
            catch { }
        }

        //编码为Base64
        public static string ConvertToBase64<T>(T rsp)
        {
            string sRet = null;
            try
            {
                // Reflection looks up a public WriteTo method on the runtime type and invokes it
                // with the output stream. A type without WriteTo yields the Base64 of an empty
                // stream, and on any exception the message is logged and null is returned.
                object rspJecStruct = rsp;
                MethodInfo WriteTo = rspJecStruct.GetType().GetMethod("WriteTo");
                JceOutputStream output = new JceOutputStream();
                if (WriteTo != null)
                {
                    WriteTo.Invoke(rspJecStruct, new object[] { output });
                }
                sRet = System.Convert.ToBase64String(output.toByteArray());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return sRet;
        }

        /// <summary>
        /// Set by the worker thread when the player starts, and read, killed and cleared by
        /// StopAudio on the UI thread.
        /// </summary>
        private Process _processPlayer = null;
        /// <summary>
        /// Serializes the Process.Start section across worker threads, so overlapping plays launch
        /// one at a time.
        /// </summary>
        private object objLock = new object();

        private void StopAudio()
        {
            try
            {
                if (this._processPlayer != null)
                {
                    // Refresh discards cached process information before HasExited is checked; a
                    // process that has already exited is only dropped from the field, not killed.
                    this._processPlayer.Refresh();
                    if (!this._processPlayer.HasExited)
                    {
                        this._processPlayer.Kill();
                    }
                    this._processPlayer = null;
                }
            }
            catch { }
        }
        #endregion
    }
}
