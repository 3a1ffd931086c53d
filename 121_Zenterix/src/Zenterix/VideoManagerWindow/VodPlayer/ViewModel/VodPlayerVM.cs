/*
 * View model for a video-on-demand player: it holds bindable playback state (volume, progress,
 * times, title, stream lines) and relays playback requests to a PlayerExeMgr. One shared copy is
 * reached through the lazily created Instance, and its constructor subscribes to the manager's
 * disconnect, pipe-timeout, buffer, speed and seek notifications. Playback runs from
 * PlayStreamItem into PlayVideo, which records the URL so that DoOnPlayerError can resume it
 * through DoRefreshStream after a disconnect or pipe timeout, with a retry limit per video id.
 * Window buttons are DelegateCommands that call Action properties the view assigns.
 * ReleaseAllWindow detaches and closes the manager and drops it, after which every manager call
 * written with ?. does nothing.
 */
using BelvaTra;
using BelvaTra.UI;
using QuaneRex;
using Zenterix.VideoManagerWindow.Model;
using Zenterix.VideoManagerWindow.PlayerEntry.ViewModel;
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Zenterix.VideoManagerWindow.VodPlayer.ViewModel;
using BelvaTra.Login;

namespace Zenterix.VideoManagerWindow.VodPlayer.ViewModel
{
    public class VodPlayerVM : ViewModelBase
    {
        /// <summary>
        /// Renderer choices; a new VM starts with DX11 because it is the first member, value 0, the
        /// default of the backing field.
        /// </summary>
        public enum V_Render_Type
        {
            DX11,
            DX9,
            GDI
        }

        public enum WindowStateType
        {
            WindowNormal,
            WindowMax,
            WindowFullScreen,
            WindowMin
        }

        /// <summary>
        /// Backs Instance: the factory runs once, on the first read of Instance, and every later
        /// read returns that same object.
        /// </summary>
        private static Lazy<VodPlayerVM> lazyVM = new Lazy<VodPlayerVM>(() => new VodPlayerVM());


        public VideoWindow m_videoWindow { get; set; }

        public VideoToolBar m_videoToolBar { get; set; }






        public long lPid { get; set; }

        /// <summary>
        /// Player volume, kept in 0..100 by ChangeVolume and starting at 50; like the other
        /// notifying properties it stores through base.Set under its own name.
        /// </summary>
        public int iVolume
        {
            get => this._iVolume;
            set => base.Set(ref this._iVolume, value, "iVolume");
        }

        public int iOldVolume { get; set; } = 50;


        public bool bIsWndMax
        {
            get => this._bIsWndMax;
            set => base.Set(ref this._bIsWndMax, value, "bIsWndMax");

        }


        public bool bIsFullWnd
        {
            get => this._bIsFullWnd;
            set => base.Set(ref this._bIsFullWnd, value, "bIsFullWnd");

        }

        /// <summary>
        /// Plain fields, unlike the properties above, so changing them goes through no base.Set
        /// call.
        /// </summary>
        public bool bIsMiniWnd;//是否同比例最大
        public WindowStateType eWindowState = WindowStateType.WindowNormal;

        public V_Render_Type iVideoRenderMode
        {
            get => this._iVideoRenderMode;
            set => base.Set(ref this._iVideoRenderMode, value, "iVideoRenderMode");

        }

        public double dProgressValue
        {
            get => this._dProgressValue;
            set => base.Set(ref this._dProgressValue, value, "dProgressValue");

        }

        public bool bToolBarVisible
        {
            get => this._bToolBarVisible;
            set => base.Set(ref this._bToolBarVisible, value, "bToolBarVisible");
        }

        public bool bVideoPlay
        {
            get => this._bVideoPlay;
            set => base.Set(ref this._bVideoPlay, value, "bVideoPlay");

        }

        public string sProgressTime
        {
            get => this._sProgressTime;
            set => base.Set(ref this._sProgressTime, value, "sProgressTime");

        }

        public string sTotalTime
        {
            get => this._sTotalTime;
            set => base.Set(ref this._sTotalTime, value, "sTotalTime");

        }

        public string sVideoTitle
        {
            get => this._sVideoTitle;
            set => base.Set(ref this._sVideoTitle, value, "sVideoTitle");

        }

        public string sABExperimentInfo = "";
        public bool bVolBtnHover { get; set; }
        public bool bVolPopupHover { get; set; }
        /// <summary>
        /// Start offset that PlayStreamItem passes to PlayVideo for every line it plays; callers
        /// set it before choosing a line.
        /// </summary>
        public int iStartTime;

        public LineItem PlayNowStreamItem
        {
            get => this._PlayNowStreamItem;
            set
            {
                base.Set(ref this._PlayNowStreamItem, value, "PlayNowStreamItem");
            }
        }

        public ObservableCollection<LineItem> vLineItems
        {
            set => base.Set(ref this._vLineItems, value, "vLineItems");
            get => this._vLineItems;
        }




        /// <summary>
        /// URL of the most recent PlayVideo call, the one DoRefreshStream replays after an error.
        /// </summary>
        string sLastVideoUrl = "";
        string sLastErroVid = "";
        /// <summary>
        /// Video id that DoOnPlayerError uses to tell a repeated failure of the same video from a
        /// failure of a new one; callers set it.
        /// </summary>
        public string sCurVid { get; set; } = "";
        /// <summary>
        /// Counts consecutive failures of one video and resumes it while that count allows. For
        /// video A: failures one to five set iErrorTime to 1..5 and each may refresh; the sixth
        /// finds 5 &gt; 4 and returns. A failure on another video resets the count to 1. A refresh
        /// is attempted only while the video window exists and is visible.
        /// </summary>
        private void DoOnPlayerError()
        {
            try
            {
                if (iErrorTime > 4 && sLastErroVid == sCurVid)
                    return;

                if (sLastErroVid == sCurVid)
                    iErrorTime++;
                else
                {
                    sLastErroVid = sCurVid;
                    iErrorTime = 1;
                }

                if (m_videoWindow != null && m_videoWindow.IsVisible)
                {
                    DoRefreshStream();
                }
            }
            catch { }
        }

        private void M_exeMgr_EventDisConnected(object sender, EventArgs e)
        {
            DoOnPlayerError();
        }

        private void M_exeMgr_EventPipeConnectedTimeOut(object sender, EventArgs e)
        {
            DoOnPlayerError();
        }

        /// <summary>
        /// Subscribed in the constructor and detached in ReleaseAllWindow; these two handlers take
        /// no action.
        /// </summary>
        private void M_exeMgr_EventVideoBuffer(object sender, EventArgs e)
        {
        }
        private void M_exeMgr_EventVideoSpeedSupportAbility(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Callback that receives the seek position and total time that the manager reports,
        /// through OnSeekVodNotice.
        /// </summary>
        public Action<int, int> actSeedVod;


        public void OnSeekVodNotice(int iSeekTime, int iTotalTime)
        {
            try
            {
                // An exception thrown by the subscriber is absorbed here, so it does not reach the
                // manager's notification.
                this.actSeedVod?.Invoke(iSeekTime, iTotalTime);
            }
            catch (Exception)
            {
            }
        }



        public PlayerExeMgr m_exeMgr = new PlayerExeMgr();

        public string sCurVideoUrl = "";
        /// <summary>
        /// Handlers are attached once here; ReleaseAllWindow removes the same five before it drops
        /// the manager.
        /// </summary>
        public VodPlayerVM()
        {
            try
            {
                m_exeMgr.EventDisConnected += M_exeMgr_EventDisConnected;
                m_exeMgr.EventPipeConnectedTimeOut += M_exeMgr_EventPipeConnectedTimeOut;
                m_exeMgr.EventVideoBuffer += M_exeMgr_EventVideoBuffer;
                m_exeMgr.EventVideoSpeedSupportAbility += M_exeMgr_EventVideoSpeedSupportAbility;
                m_exeMgr.actSeekVodNotice += OnSeekVodNotice;
            }
            catch { }
        }


        internal void SetPlayerWindowHandle(IntPtr handle)
        {
            this.m_exeMgr?.SetPlayerHandle(handle);
        }

        /// <summary>
        /// Resumes the last URL with bResumeVod set; unlike PlayVideo it sends no start time, line
        /// index, stream list or context.
        /// </summary>
        internal void DoRefreshStream()
        {
            try
            {
                StreamInfo info = new StreamInfo();
                // A logged-in user plays under the account id, anyone else under the anonymous id;
                // PlayVideo makes the same choice.
                if (FXService.Instance.bLogined)
                {
                    info.lUid = FXService.Instance.lUid;
                }
                else
                {
                    info.lUid = FXService.Instance.lAnonymousUid;
                }
                info.sVodUri = sLastVideoUrl;
                info.bResumeVod = true;
                this.m_exeMgr?.PlayVideo(iVolume, info);
            }
            catch
            {

            }
        }

        // 播放视频
        private void PlayVideo(string sVodUrl, int iStartTime, int iLineIndex, List<VodStreamInfo> vTempStreams, string sContext)
        {
            try
            {
                // Set before the request is built, so bVideoPlay shows true even if building or
                // sending the request fails later.
                bVideoPlay = true;
                // Recorded first so that an error during this request can still be retried with
                // this URL.
                sLastVideoUrl = sVodUrl;
                //构造参数
                StreamInfo info = new StreamInfo();
                if (FXService.Instance.bLogined)
                {
                    info.lUid = FXService.Instance.lUid;
                }
                else
                {
                    info.lUid = FXService.Instance.lAnonymousUid;
                }

                info.sVodUri = sVodUrl;
                info.vodStartTime = iStartTime;
                info.sContext = sContext;

                info.iCurLine = iLineIndex;
                //回放;
                info.vVodStreamInfo = vTempStreams;
                this.m_exeMgr?.PlayVideo(iVolume, info);
            }
            catch { }

        }


        internal void WindowsMsgNoticeAsync()
        {
            try
            {
                this.m_exeMgr?.NoticeWndMsgSync();
            }
            catch { }
        }

        internal void NoticePause()
        {
            try
            {

                this.m_exeMgr?.NoticePause();
            }
            catch
            {
            }
        }



        internal void NoticeStop()
        {
            try
            {
                this.m_exeMgr?.NoticeStop();
            }
            catch { }
        }


        internal void NoticeVolume(int iVol)
        {
            try
            {
                this.m_exeMgr?.NoticeVolume(iVol);
            }
            catch
            {

            }
        }

        public void SeekVod(int iValue)
        {
            try
            {
                this.m_exeMgr?.SeekVod(iValue);
            }
            catch { }

        }

        /// <summary>
        /// Restores the defaults that the backing fields start with.
        /// </summary>
        private void ResetVodToolBar()
        {
            this.sProgressTime = "00:00:00";
            this.sTotalTime = "00:00:00";
            this.dProgressValue = 0;
        }

        private bool _bIsWndMax;
        private bool _bIsFullWnd;
        private int _iVolume = 50;
        private bool _bVideoPlay = true;
        private V_Render_Type _iVideoRenderMode;
        private double _dProgressValue;
        private bool _bToolBarVisible;
        private string _sProgressTime = "00:00:00";
        private string _sTotalTime = "00:00:00";
        private string _sVideoTitle = "";

        /// <summary>
        /// Number of consecutive failures for sLastErroVid, read and updated only by
        /// DoOnPlayerError.
        /// </summary>
        private int iErrorTime = 0;
        private ObservableCollection<LineItem> _vLineItems = new ObservableCollection<LineItem>();
        private LineItem _PlayNowStreamItem;


        /// <summary>
        /// While true, calls to ChangeVolume return at once, so changes arriving during the 200 ms
        /// wait are dropped, not queued.
        /// </summary>
        private bool bVolumeRun;
        public async void ChangeVolume(int volumeOffset)
        {
            try
            {
                if (this.bVolumeRun)
                {
                    return;
                }
                this.bVolumeRun = true;
                //很奇怪，语音会导致界面卡顿，需要延时交互。
                await Task.Delay(200);
                if (volumeOffset > 0)
                {
                    // Raising clamps at 100: volume 95 with offset +10 becomes 100. Lowering
                    // clamps at 0: volume 3 with offset -5 becomes 0. An offset of 0 takes the
                    // lower branch and leaves the volume unchanged.
                    iVolume = Math.Min(iVolume + volumeOffset, 100);
                }
                else
                {
                    iVolume = Math.Max((iVolume + volumeOffset), 0);
                }
                this.m_exeMgr.NoticeVolume(this.iVolume);
                this.bVolumeRun = false;
            }
            catch
            {

            }
        }

        #region 主界面按钮事件

        public static VodPlayerVM Instance => lazyVM.Value;


        public Action MaxAction { get; set; }

        BelvaTra.UI.DelegateCommand _MaxCommand;

        /// <summary>
        /// Built on the first read and cached afterwards; MaxAction is looked up when the command
        /// runs, so the view may assign it after binding. The four commands below follow the same
        /// pattern.
        /// </summary>
        public BelvaTra.UI.DelegateCommand MaxCommand
        {
            get
            {
                return _MaxCommand ?? (_MaxCommand = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {
                        MaxAction?.Invoke();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        public Action NormalAction { get; set; }

        BelvaTra.UI.DelegateCommand _NormalCommand;

        public BelvaTra.UI.DelegateCommand NormalCommand
        {
            get
            {
                return _NormalCommand ?? (_NormalCommand = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {
                        NormalAction?.Invoke();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        public Action MinAction { get; set; }
        BelvaTra.UI.DelegateCommand _MinCommand;

        public BelvaTra.UI.DelegateCommand MinCommand
        {
            get
            {
                return _MinCommand ?? (_MinCommand = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {
                        MinAction?.Invoke();
                    }
                    catch
                    {
                    }
                }));
            }
        }


        public Action CloseAction { get; set; }

        BelvaTra.UI.DelegateCommand _CloseCommand;

        public BelvaTra.UI.DelegateCommand CloseCommand
        {
            get
            {
                return _CloseCommand ?? (_CloseCommand = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {
                        CloseAction?.Invoke();
                    }
                    catch
                    {
                    }
                }));
            }
        }


        public Action FullNormalAction { get; set; }

        BelvaTra.UI.DelegateCommand _FullNormalCommand;

        public BelvaTra.UI.DelegateCommand FullNormalCommand
        {
            get
            {
                return _FullNormalCommand ?? (_FullNormalCommand = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {
                        FullNormalAction?.Invoke();
                    }
                    catch
                    {
                    }
                }));
            }
        }
        #endregion


        //发起播放请求
        public void PlayVideoUrl(string sVid, string sTitle, LineItem playLineItem, List<LineItem> LineItems)
        {
            try
            {
                string url = "https://www.videoportal.example/video/play/" + sVid + ".html";
                if (FXService.Instance.bDevEnv)
                {
                    url = "https://test-www.videoportal.example/video/play/" + sVid + ".html";
                }
                url = LoginService.Instance.GetWebTokenUri(url);
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("[PlayVideoUrl] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Stops playback and hides the windows but keeps the manager and window objects, so
        /// playback can start again; ReleaseAllWindow is the full teardown.
        /// </summary>
        public void ClosePlayerEntry()
        {
            try
            {
                NoticeStop();
                if (m_videoWindow != null)
                {
                    m_videoWindow.HideAllWindow();

                }
            }
            catch
            {

            }
        }


        public void ReleaseAllWindow()
        {
            try
            {
                // Stops the player held by the shared Instance, not necessarily this object's
                // manager.
                VodPlayerVM.Instance.m_exeMgr?.NoticeStop();
                if (m_exeMgr != null)
                {
                    // Handlers are removed before the pipe server closes, so any disconnect that
                    // closing raises does not reach DoOnPlayerError and start a refresh.
                    m_exeMgr.EventDisConnected -= M_exeMgr_EventDisConnected;
                    m_exeMgr.EventPipeConnectedTimeOut -= M_exeMgr_EventPipeConnectedTimeOut;
                    m_exeMgr.EventVideoBuffer -= M_exeMgr_EventVideoBuffer;
                    m_exeMgr.EventVideoSpeedSupportAbility -= M_exeMgr_EventVideoSpeedSupportAbility;
                    m_exeMgr.actSeekVodNotice -= OnSeekVodNotice;

                    m_exeMgr.ClosePipeServer();
                    // From here on every m_exeMgr?. call in this class does nothing.
                    m_exeMgr = null;
                }

                if (m_videoToolBar != null)
                {
                    m_videoToolBar.Close();
                }
                m_videoToolBar = null;
                // Only the reference is dropped here; the video window itself is not closed,
                // unlike in CloseVideoWindow.
                m_videoWindow = null;
                ResetVodToolBar();
            }
            catch
            {

            }
        }

        //播放线路
        public void PlayStreamItem(LineItem item)
        {
            try
            {
                // A null item does nothing: the current line, playback and check marks all stay as
                // they were.
                if (item != null)
                {
                    PlayNowStreamItem = item;
                    // Plays from the shared iStartTime with an empty context, using the line's own
                    // index and stream list.
                    PlayVideo(PlayNowStreamItem.Url, iStartTime, PlayNowStreamItem.LineIndex, PlayNowStreamItem.vVodStreams, "");
                    for (int i = 0; i < vLineItems.Count; i++)
                    {
                        // Check marks are matched by URL, so every entry sharing the chosen URL is
                        // checked and all the others are cleared.
                        if (vLineItems[i].Url == item.Url)
                            vLineItems[i].bItemChecked = true;
                        else
                            vLineItems[i].bItemChecked = false;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Closes the window and drops the reference, so a later ClosePlayerEntry or
        /// DoOnPlayerError finds it null and skips its window step.
        /// </summary>
        public void CloseVideoWindow()
        {
            try
            { 
                if (m_videoWindow != null)
                    m_videoWindow.Close();
                m_videoWindow = null;
            }
            catch
            {

            }
        }
    }
}
