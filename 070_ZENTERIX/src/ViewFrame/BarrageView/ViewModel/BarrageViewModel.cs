/*
 * Drives the barrage control: it subscribes to message-bus notices and network pushes, keeps the
 * state that decides whether incoming items are shown, and forwards display settings and new items
 * to BarrageCtrl. The constructor registers the handlers in InitAction, reads the TV filter flag,
 * loads the entry-tip switches through XmlFunc and asks for the presenter's living state. Playback
 * changes, a player index other than 1, live-state changes and a presenter freeze clear the
 * control. Pushed TV barrages must pass several gates, while DoPush adds items directly. Layout
 * and transparency are static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zenterix.Converter;

using ZENTERIX;
using System.Windows;

using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdRoomMgr;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdSetting;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight;
using Wup.Jce;

namespace Zenterix.ViewFrame.BarrageView.ViewModel
{
    public class BarrageViewModel : ViewModelBase
    {
        /// <summary>
        /// Declared order matters: the notice handlers cast the raw integer straight to this enum,
        /// so 0 is Mode_Top, 1 Mode_Half, 2 Mode_Full and 3 Mode_Full_EX, the same mapping
        /// SetBarrageInfo spells out.
        /// </summary>
        public enum BarrageViewMode
        {
            Mode_Top,
            Mode_Half,
            Mode_Full,
            Mode_Full_EX,
        }

        /// <summary>
        /// Also cast directly from the integers received in notices and in SetBarrageInfo, so the
        /// order 0, 1, 2 matters here too.
        /// </summary>
        public enum BarrageTransparentMode
        {
            Alpha_Low,
            Alpha_Mid,
            Alpha_Hig,
        }

        #region 属性
        /// <summary>
        /// 单例
        /// </summary>
        private static BarrageViewModel _instance = null;

        /// <summary>
        /// 锁对象
        /// </summary>
        private static object LockInstance = new object();

        /// <summary>
        /// 是否已经注册弹幕
        /// </summary>
        private bool _isRegisterBarrage = false;

        /// <summary>
        /// 弹幕框
        /// </summary>
        public BarrageView BarrageCtrl { get; set; }

        /// <summary>
        /// 是否显示土豪弹幕
        /// </summary>
        public bool ReportSwitch { get; private set; } = true;

        /// <summary>
        /// 是否显示房管弹幕
        /// </summary>
        public bool ForbidSwitch { get; private set; } = true;

        /// <summary>
        /// 设置操作对象
        /// </summary>
        private Xml.XmlFunc xmlFunc;

        /// <summary>
        /// 旧版弹幕接受标识
        /// </summary>
        public bool OldRecvFlag { get; set; }

        /// <summary>
        /// 当前播放器
        /// </summary>
        private int CurVideoPlayer;

        /// <summary>
        /// 主播冻结标识
        /// </summary>
        private bool bPresenterFreeze = false;

        /// <summary>
        /// 过滤TV弹幕
        /// </summary>
        private bool FilterVideoTV = false;

        /// <summary>
        /// 主播是否开播
        /// </summary>
        private bool IsPresenterLiving = false;

        /// <summary>
        /// 交友模式标志
        /// </summary>
        private bool bIsJiaoYouModel = false;

        /// <summary>
        /// 迷你模式标志
        /// </summary>
        public bool MiniMode { get; set; }

        /// <summary>
        /// 弹幕布局
        /// </summary>
        public static BarrageViewMode ViewMode { get; set; } = BarrageViewMode.Mode_Top;

        /// <summary>
        /// 弹幕透明度
        /// </summary>
        public static BarrageTransparentMode TransparentMode { get; set; } = BarrageTransparentMode.Alpha_Low;

        #endregion

        #region 构造




        /// <summary>
        /// Lazily creates the shared instance with double-checked locking. The outer null test
        /// skips the lock once the instance exists. The inner test stops two threads that both saw
        /// null from creating two instances.
        /// </summary>
        public static BarrageViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new BarrageViewModel();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public BarrageViewModel()
        {
            // Any exception skips the remaining steps and is swallowed; xmlFunc may then stay
            // null, which SaveShowTip checks for.
            try
            {
                InitAction();
                FilterVideoTV = global::MsgBus.CenterInfo.Instance().bFilterVideoTV;

                xmlFunc = new Xml.XmlFunc();
                // The switches keep their default true when the file is missing or incomplete,
                // because InitializeSetting then returns false.
                if (xmlFunc.InitializeSetting())
                {
                    this.ReportSwitch = xmlFunc.TipNormalSwitch;
                    this.ForbidSwitch = xmlFunc.TipMgrSwitch;
                }
                ReqLivingState();
            }
            catch (Exception ex)
            {
            }
        }

        private void ReqLivingState()
        {
            try
            {
                IsLivingReq cmd = new IsLivingReq();
                // Only a non-null response updates IsPresenterLiving; otherwise the flag keeps its
                // value, false by default.
                cmd.act += (IsLivingRsp obj) =>
                {
                    var lr = obj;
                    if (lr != null)
                    {
                        IsPresenterLiving = lr.IsLiving;
                    }
                };
                CommImpl.Impl.Request(cmd);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 保存进场提示设置
        /// </summary>
        /// <param name="report">土豪提示开关</param>
        /// <param name="forbid">房管提示开关</param>
        public void SaveShowTip(bool report, bool forbid)
        {
            try
            {
                // The properties change even if saving fails, because the result of the file write
                // is ignored.
                this.ReportSwitch = report;
                this.ForbidSwitch = forbid;
                if (xmlFunc != null)
                {
                    xmlFunc.SaveToXmlFile(this.ReportSwitch, this.ForbidSwitch);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 注册消息
        /// </summary>
        private void InitAction()
        {
            try
            {
                // Starting playback clears everything on screen; StopVideo below does the same.
                CommImpl.Impl.Register(typeof(PlayVideo), (object obj) =>
                {
                    try
                    {
                        if (obj is PlayVideo)
                        {
                            if (BarrageCtrl != null)
                            {
                                BarrageCtrl.Clear();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                });

                //开播状态变化
                CommImpl.Impl.Register(typeof(LiveInfoNotice), obj =>
                {
                    try
                    {
                        LiveInfoNotice cmd = obj as LiveInfoNotice;
                        if (cmd == null)
                        {
                            return;
                        }
                        // The state change and the clear run on the UI thread through the
                        // dispatcher helper; iSourceType 10 sets bIsJiaoYouModel and any other
                        // value clears it.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            IsPresenterLiving = cmd.IsLiving;
                            bIsJiaoYouModel = cmd.iSourceType == 10;
                            BarrageCtrl?.Clear();
                        });
                    }
                    catch (Exception ex)
                    {
                    }
                });

                CommImpl.Impl.Register(typeof(StopVideo), (object obj) =>
                {
                    try
                    {
                        if (obj is StopVideo)
                        {
                            if (BarrageCtrl != null)
                            {
                                BarrageCtrl.Clear();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                });

                CommImpl.Impl.Register(typeof(FilterOptionNotice), (object obj) =>
                {
                    try
                    {
                        FilterOptionNotice cmd = obj as FilterOptionNotice;
                        if (cmd != null)
                        {
                            // Turning the TV filter on removes TV items already on screen, and
                            // FilterVideoTV then blocks new pushed ones; turning it off does not
                            // bring removed items back.
                            FilterVideoTV = cmd.FilterVideoTV;   //弹幕设置的过滤点击
                            if (FilterVideoTV)
                            {
                                BarrageCtrl?.ClearTvBarrage();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                });

                //获取当前播放播放器
                CommImpl.Impl.Register(typeof(CurVideoIndexNotice), (object obj) =>
                {
                    try
                    {
                        CurVideoIndexNotice cmd = obj as CurVideoIndexNotice;
                        if (cmd != null)
                        {
                            // Only player index 1 keeps barrages on screen and lets pushed TV
                            // barrages through; any other index clears the control. The index is
                            // logged through a TafLog message either way.
                            CurVideoPlayer = cmd.VideoIndex;
                            if (CurVideoPlayer != 1)
                            {
                                if (BarrageCtrl != null)
                                {
                                    BarrageCtrl.Clear();
                                }
                            }

                            string log = string.Format("barrage vm player index notice ={0}", CurVideoPlayer);
                            CommImpl.Impl.PostMessage(new TafLog(log, false));
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                });

                //主播冻结状态变化
                CommImpl.Impl.Register(typeof(PresenterFreezeStatusChange), (object obj) =>
                {
                    // The type check runs on the caller's thread and the state change on the UI
                    // thread. freezeStatus 2 or 3 sets the freeze and clears the screen, and any
                    // other value lifts it. While frozen, the push handler drops every pushed
                    // item.
                    var TafObj = obj as PresenterFreezeStatusChange;
                    if (TafObj == null)
                    {
                        return;
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            if (TafObj.freezeStatus == 2
                            ||  TafObj.freezeStatus == 3)
                            {
                                this.bPresenterFreeze = true;
                                if (BarrageCtrl != null)
                                {
                                    BarrageCtrl.Clear();
                                }
                            }
                            else
                            {
                                this.bPresenterFreeze = false;
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    });
                });

                // 通知弹幕显隐
                CommImpl.Impl.Register(typeof(BarrageVisibleNotice), o =>
                {
                    try
                    {
                        var notice = o as BarrageVisibleNotice;
                        if (notice == null)
                        {
                            return;
                        }

                        // CheckRowLine is called only when the layout actually changes.
                        if (ViewMode != (BarrageViewMode)notice.iBarrageViewMode)
                        {
                            ViewMode = (BarrageViewMode)notice.iBarrageViewMode;
                            BarrageCtrl?.CheckRowLine();
                        }

                        // Font mode 0 gives 24, 1 gives 20 and 2 gives 28; any other value leaves
                        // the size unchanged.
                        switch (notice.iFontSizeMode)
                        {
                            case 0:
                                BarrageCtrl?.SetFontSize(24);
                                break;
                            case 1:
                                BarrageCtrl?.SetFontSize(20);
                                break;
                            case 2:
                                BarrageCtrl?.SetFontSize(28);
                                break;
                        }

                        // Unlike BarrageViewNotice, this notice also sets MiniMode and visibility;
                        // visibility is applied last, after layout and font size.
                        TransparentMode = (BarrageTransparentMode)notice.iBarrageTransparencyMode;
                        MiniMode = notice.bIsMiniMode;
                        BarrageCtrl?.DoBarrageVisible(notice.bVisible);
                    }
                    catch (Exception ex)
                    {
                    }
                });

                // 通知弹幕设置
                CommImpl.Impl.Register(typeof(BarrageViewNotice), o =>
                {
                    try
                    {
                        var notice = o as BarrageViewNotice;
                        if (notice == null)
                        {
                            return;
                        }

                        if (ViewMode != (BarrageViewMode)notice.iBarrageViewMode)
                        {
                            ViewMode = (BarrageViewMode)notice.iBarrageViewMode;
                            BarrageCtrl?.CheckRowLine();
                        }

                        // This notice changes layout, transparency and font size but leaves
                        // visibility and MiniMode as they are.
                        if (TransparentMode != (BarrageTransparentMode)notice.iBarrageTransparencyMode)
                        {
                            TransparentMode = (BarrageTransparentMode)notice.iBarrageTransparencyMode;
                        }

                        switch (notice.iFontSizeMode)
                        {
                            case 0:
                                BarrageCtrl?.SetFontSize(24);
                                break;
                            case 1:
                                BarrageCtrl?.SetFontSize(20);
                                break;
                            case 2:
                                BarrageCtrl?.SetFontSize(28);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                });

                CommImpl.Impl.Register(typeof(BulletScreenFilterKeywordChange), obj =>
                {
                    try
                    {
                        BulletScreenFilterKeywordChange notice = obj as BulletScreenFilterKeywordChange;
                        if (notice == null)
                        {
                            return;
                        }
                        // Replaces the keyword list that DoPush uses to drop other users' normal
                        // barrages.
                        BulletScreenFilterKeywords.Instance().SetBulletScreenFilterKeywords(notice.vkeywordList);
                    }
                    catch (Exception ex)
                    {
                    }
                });



                // 收到推送数据时，增加弹幕信息
                NetImpl.Impl.EventArgsPush += (s, e) =>
                {
                    try
                    {
                        // A freeze drops every pushed item before the URI is examined, and only
                        // URI 6298 is handled by this handler.
                        if (bPresenterFreeze)
                        {
                            return;
                        }
                        if (e.lUri == 6298)
                        {
                            // A pushed TV barrage is shown only if RegisterBarrage has been
                            // called, player 1 is current, the TV filter is off and
                            // tafRegister.bAnchor is false; if any condition fails, the item is
                            // dropped.
                            if (!_isRegisterBarrage || CurVideoPlayer != 1 || FilterVideoTV || NetImpl.Impl.tafRegister.bAnchor)
                            {
                                return;
                            }

                            // The payload is decoded with the Jce stream reader. An item without
                            // tBarrage is dropped, and so is one whose decoding throws, because
                            // the catch swallows the error.
                            JceInputStream js = new JceInputStream(e.vData.ToArray());
                            var notice = new OnTVBarrageNotice();
                            notice.ReadFrom(js);
                            if (notice.tBarrage == null)
                            {
                                return;
                            }

                            BarrageCtrl?.AddTVBarrage(ref notice);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                };

                //获取当前视频索引
                Zenterix.MessageBus.CmdVideo.ReqVideoIndex cmd = new Zenterix.MessageBus.CmdVideo.ReqVideoIndex();
                // OnAct stores the returned player index in CurVideoPlayer, and later
                // CurVideoIndexNotice messages overwrite it.
                cmd.act = OnAct;
                CommImpl.Impl.PostMessage(cmd);
            }
            catch (Exception ex)
            {
            }
        }

        private void OnAct(int obj)
        {
            CurVideoPlayer = obj;
        }

        /// <summary>
        /// 析构
        /// </summary>
        ~BarrageViewModel()
        {
            // The finalizer only clears the registration flag; the handlers registered in
            // InitAction are not removed here.
            this.UnregisterBarrage();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置弹幕显隐、布局、透明度与字号
        /// </summary>
        public void SetBarrageInfo(bool bVisable, int iBarrageViewMode, int iBarrageTransparencyMode, int iFontSizeMode)
        {
            // Visibility is applied first. The view mode is mapped explicitly, so any value other
            // than 1–3 becomes Mode_Top, whereas the notice handlers cast the integer.
            BarrageCtrl?.DoBarrageVisible(bVisable);

            BarrageViewMode viewMode = BarrageViewMode.Mode_Top;
            switch (iBarrageViewMode)
            {
                case 1:
                    viewMode = BarrageViewMode.Mode_Half;
                    break;
                case 2:
                    viewMode = BarrageViewMode.Mode_Full;
                    break;
                case 3:
                    viewMode = BarrageViewMode.Mode_Full_EX;
                    break;
            }

            if (ViewMode != viewMode)
            {
                ViewMode = viewMode;
                BarrageCtrl?.CheckRowLine();
            }

            if (TransparentMode != (BarrageTransparentMode)iBarrageTransparencyMode)
            {
                TransparentMode = (BarrageTransparentMode)iBarrageTransparencyMode;
            }

            // Same font mapping as the notice handlers; other values leave the size unchanged.
            switch (iFontSizeMode)
            {
                case 0:
                    BarrageCtrl?.SetFontSize(24);
                    break;
                case 1:
                    BarrageCtrl?.SetFontSize(20);
                    break;
                case 2:
                    BarrageCtrl?.SetFontSize(28);
                    break;
            }
        }

        /// <summary>
        /// Adds an item from raw push data: URI 1400 decodes a normal barrage, URI 6298 a TV
        /// barrage, and other URIs are ignored. This path applies none of the push handler's
        /// freeze, registration, player or filter checks. A decode error is swallowed and the item
        /// dropped.
        /// </summary>
        public void DoPush(long lUri, List<byte> vData)
        {
            switch (lUri)
            {
                case 1400:
                    try
                    {
                        JceInputStream js = new JceInputStream(vData.ToArray());
                        var notice = new MessageNotice();
                        notice.ReadFrom(js);
                        // Items with iShowMode 1 or no sender info are skipped.
                        if (notice.iShowMode == 1 || notice.tUserInfo == null)
                        {
                            return;
                        }

                        // The keyword filter applies only to other users, so a message whose
                        // sender uid equals the logged-in uid is shown even if it contains a
                        // keyword.
                        if (notice.tUserInfo.lUid != NetImpl.Impl.loginProxy.LoginArgs.lUid && BulletScreenFilterKeywords.Instance().IsContainKeyword(notice.sContent))
                        {
                            return;
                        }
                        BarrageCtrl?.AddBarrage(ref notice);
                    }
                    catch (Exception ex)
                    {
                    }
                    break;
                case 6298:
                    try
                    {
                        JceInputStream js = new JceInputStream(vData.ToArray());

                        var notice = new OnTVBarrageNotice();
                        notice.ReadFrom(js);
                        if (notice.tBarrage == null)
                        {
                            return;
                        }

                        BarrageCtrl?.AddTVBarrage(ref notice);
                    }
                    catch (Exception ex)
                    {
                    }
                    break;
            }
        }

        public void CleanBarrage()
        {
            BarrageCtrl?.Clear();
        }

        public void CleanTvBarrage()
        {
            BarrageCtrl?.ClearTvBarrage();
        }

        /// <summary>
        /// 注册弹幕
        /// </summary>
        public void RegisterBarrage()
        {
            try
            {
                // Only raises the flag that the push handler checks; calling it again has no
                // further effect.
                if (!_isRegisterBarrage)
                {
                    _isRegisterBarrage = true;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 注销弹幕
        /// </summary>
        public void UnregisterBarrage()
        {
            try
            {
                // Lowering the flag makes the push handler drop TV barrages; items already on
                // screen stay.
                if (_isRegisterBarrage)
                {
                    _isRegisterBarrage = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// TRUE:是房管， false：非房管
        /// </summary>
        /// <returns></returns>
        public bool IsRoomMgr()
        {
            try
            {
                // Returns whatever the callback has written by the time SendMessage returns; if
                // the callback has not run, or an exception occurs, the result is false.
                bool ret = false;
                IsRoomMgrReq cmd = new IsRoomMgrReq();
                cmd.act += (bool obj) =>
                {
                    try
                    {
                        ret = obj;
                    }
                    catch (Exception ex)
                    {
                    }
                };
                CommImpl.Impl.SendMessage(cmd);
                return ret;
            }
            catch (Exception ex)
            {
            }

            return false;
        }
        #endregion
    }
}
