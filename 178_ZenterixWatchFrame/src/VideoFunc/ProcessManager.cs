/*
 * Launches and drives an external video player process for a live room, and feeds it commands,
 * stream data and barrage (bullet comment) traffic over a pair of named pipes. Message-bus
 * handlers and network push/message events update a few state flags and fill two byte caches, and
 * a 200 ms timer drains those caches into the write pipe in small batches. Data coming back on the
 * read pipe is decoded and either forwarded to the server as a request or handled locally: stream
 * info, engine fallback, buffering and barrage clicks. Call order matters: DoBegin launches a
 * process only while bPipeConnected is false, the read pipe's connect sets that flag, and the
 * write pipe's connect pushes settings and the user id. iPlayingIndex (0, 1 or 2) picks the
 * executable and decides whether barrage is forwarded at all.
 */
using Zenterix.Component;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.Login;
using Zenterix.Utility;
using Zenterix.WatchFrame;
using QuaneRex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Wup;
using Wup.Jce;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;

namespace Zenterix.WatchFrame.VideoFunc
{
    #region private

    /// <summary>
    /// 操作player
    /// </summary>
    public class ProcessManager : IDisposable
    {
        #region 变量
        /// <summary>
        /// Holds the most recently launched player. Start keeps the previous value so it can kill
        /// that process later if it is still running.
        /// </summary>
        private Process _process = null;
        /// <summary>
        /// Regenerated by every _initPipe call and given to both pipe servers and to the player in
        /// StartArgs. OnPipeEventError compares against it, so errors from a pipe that has since
        /// been replaced are ignored.
        /// </summary>
        private string sPipeName = null;
        //管道服务
        //读取player端数据
        private ReadPipeServer _readPipe = null;
        //写数据到player端
        private WritePipeServer _writePipe = null;
        //连管道超时间
        private System.Timers.Timer waitTimer;
        /// <summary>
        /// The last stream passed to DoBegin. ChangeDecodeEngine reuses it to restart playback, and
        /// _DoStreamInfoReq overwrites its sFlvUri, or creates it if it is null.
        /// </summary>
        private StreamInfo curStreamInfo = null;
        /// <summary>
        /// Counts automatic engine switches made by ChangeVideoEngine and stops them after 10.
        /// Nothing in this class resets it, so the cap holds for the life of the instance.
        /// </summary>
        private int iChangeVideoEngine = 0;
        //player集合
        private List<string> PlayerPathList { get; set; }
        //备份当前音量
        private int iNowVolume = 100;
        //播放器索引
        public int iPlayingIndex { get; set; } = 1;

        /// <summary>
        /// ReqVideoDecoderType sends its request only while this is true. It is cleared only when a
        /// VideoDecoderRsp arrives, so without a reply every DoBegin asks again.
        /// </summary>
        private bool IsFirstInit = true;

        /// <summary>
        /// A copy of iPlayingIndex taken in DoBegin. ChangeBarrageUpdateTimerState and the
        /// ReqVideoIndex reply read this copy, so they reflect the player started last, not an
        /// index changed since.
        /// </summary>
        private int BarrageMode = 1;

        /// <summary>
        /// Drains the barrage caches. It is created in the constructor and started or stopped only
        /// through ChangeBarrageUpdateTimerState.
        /// </summary>
        private System.Timers.Timer UpdateTimer = null;

        /// <summary>
        /// Set by DoBegin and cleared by Stop. Pause uses it to decide whether the call pauses or
        /// resumes.
        /// </summary>
        private bool IsLiving = false;                  //正常播放
        /// <summary>
        /// Written only by the LiveInfoNotice handler. It gates barrage forwarding, the drain
        /// timer, and whether ChangeDecodeEngine restarts playback.
        /// </summary>
        private bool IsPresenterLiving = false;          //主播没有直播
        private bool FilterVideoTV = false;//屏蔽有贴图礼物弹幕
        #region 弹幕缓存
        /// <summary>
        /// Network event threads add to these lists and the timer thread removes from them, so
        /// every access locks on the list itself. Each list is capped by dropping its oldest 100
        /// entries once it holds 200.
        /// </summary>
        private List<List<byte>> vTVCache = new List<List<byte>>();
        private List<List<byte>> vMsgCache = new List<List<byte>>();
        #endregion

        /// <summary>
        /// True for freeze statuses 2 and 3. While set, every incoming push and message event is
        /// dropped and the drain timer is stopped.
        /// </summary>
        private bool bPresenterFreeze = false; //是否冻结

        /// <summary>
        /// Captured once at construction. If it is null, no login subscription is made and
        /// SendUserInfoToPlayer returns without sending anything.
        /// </summary>
        private LoginProxy loginProxy = NetImpl.Impl.loginProxy;
        #endregion

        #region 属性
        /// <summary>
        /// Handed to the player at launch as a 64-bit value in StartArgs.hWnd.
        /// </summary>
        public IntPtr hClientWnd { get; set; }
        /// <summary>
        /// Set true only when the current read pipe connects. Start, ChangeDecodeEngine and a
        /// matching pipe error set it false. Stop, Volume and Pause send nothing while it is false.
        /// </summary>
        public bool bPipeConnected { get; set; }
        /// <summary>
        /// Called when the player asks for stream info, so it must be assigned before a player is
        /// started.
        /// </summary>
        public Func<string> GetFlvAction { get; set; } = null;

        #endregion

        #region 事件
        //管道超时
        public event System.EventHandler EventDisConnected = null;
        /// <summary>
        /// Raised by the one-shot wait timer when the read pipe has not connected 5 seconds after
        /// Start.
        /// </summary>
        public event System.EventHandler EventPipeConnectedTimeOut = null;
        /// <summary>
        /// Raised with the decoded VideoBufferReq as the sender and null event args.
        /// </summary>
        public event EventHandler EventVideoBuffer = null;
        /// <summary>
        /// Setup order: bus and network handlers are registered first, then the filter option is
        /// requested, then player paths are built and the login event is hooked. The timer is
        /// created last and is not started here.
        /// </summary>
        public ProcessManager()
        {
            // An exception in any step skips the remaining steps without notice. If that happens,
            // UpdateTimer stays null and ChangeBarrageUpdateTimerState returns early.
            try
            {
                this.InitAction();
                this.UpdateFilterOption();
                this.InitPlayerPath();
                this.InitializeLoginProxy();

                // With AutoReset left at its default, Elapsed fires every 200 ms on a thread-pool
                // thread until the timer is stopped.
                UpdateTimer = new System.Timers.Timer();
                UpdateTimer.Interval = 200;
                UpdateTimer.Elapsed += UpdateTimer_Elapsed;
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// Subscribes to login events so the player receives the user id again after each login.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }

                this.loginProxy.EventLogin += LoginProxy_EventLogin;
            }
            catch (Exception err)
            {
                CommImpl.Impl.PostMessage(new TafLog(err.Message));
            }
        }

        /// <summary>
        /// Resends the uid on every login. If no write pipe exists yet, the null-conditional send
        /// does nothing.
        /// </summary>
        private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                this.SendUserInfoToPlayer();
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// Moves up to iCount items out of each cache per tick. For example, view mode 3 gives 4
        /// items per 200 ms tick, so up to 20 TV items and 20 chat items reach the player each
        /// second; any other mode outside 1 to 3 gives 5 per second.
        /// </summary>
        private void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (vTVCache == null || vMsgCache == null) return;

                int iMode = ViewModel.WatchViewModel.Instance().iBarrageViewMode;
                int iCount = GetCountByBarrageShowMode(iMode);
                // Items are copied out under the lock and sent after it is released, so pipe
                // writes do not hold up network threads that are adding to the cache.
                List<List<byte>> vTVTemp = new List<List<byte>>();

                lock (vTVCache)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vTVCache.Count == 0) break;

                        // Takes the first element and removes it, so the cache is drained oldest
                        // first.
                        List<byte> vData = vTVCache.ElementAt(0);
                        vTVCache.Remove(vData);
                        vTVTemp.Add(vData);
                    }
                }

                if (vTVTemp != null)
                {
                    foreach (var vData in vTVTemp)
                    {
                        // TV items go out under 6298, the same URI the push handler tests for, so
                        // the player receives them as if they had been pushed directly.
                        TafPush push = new TafPush()
                        {
                            iUri = 6298,
                            vData = vData
                        };

                        _writePipe?.SendToPipeProtocal(push);
                    }
                }


                List<List<byte>> vMsgTemp = new List<List<byte>>();

                lock (vMsgCache)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vMsgCache.Count == 0) break;

                        List<byte> vData = vMsgCache.ElementAt(0);
                        vMsgCache.Remove(vData);
                        vMsgTemp.Add(vData);
                    }
                }

                if (vMsgTemp != null)
                {
                    foreach (var vData in vMsgTemp)
                    {
                        // Chat items are always sent under 1400, whatever URI the original event
                        // carried.
                        TafPush push = new TafPush()
                        {
                            iUri = 1400,
                            vData = vData
                        };

                        _writePipe?.SendToPipeProtocal(push);
                    }
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// Maps barrage view mode to a batch size per tick: 1→2, 2→3, 3→4, and any other value→1.
        /// </summary>
        private int GetCountByBarrageShowMode(int mode)
        {
            int result = 1;

            if (mode == 1)
            {
                result = 2;
            }
            else if (mode == 2)
            {
                result = 3;
            }
            else if (mode == 3)
            {
                result = 4;
            }

            return result;
        }

        #endregion

        #region IDisposable 成员
        public void Dispose()
        {
            try
            {
                if (_process != null)
                {
                    _process = null;
                }
            }
            catch (Exception /*err*/)
            {
            }
        }
        #endregion


        #region 事件.
        /// <summary>
        /// Registers every message-bus and network handler. Each handler runs on the thread that
        /// raises its message or event, which is why the caches need locks.
        /// </summary>
        private void InitAction()
        {
            try
            {
                // Only clears the barrage caches and re-evaluates the drain timer. The player
                // process and the pipes are left untouched.
                CommImpl.Impl.Register(typeof(StopVideo), (obj) =>
                {
                    try
                    {
                        if (!(obj is StopVideo))
                        {
                            return;
                        }

                        this.CleanBarrageCache();
                        this.ChangeBarrageUpdateTimerState();
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });

                // The only place IsPresenterLiving is set. The caches are emptied before the timer
                // state is re-evaluated, so barrage queued before the change is never sent.
                CommImpl.Impl.Register(typeof(LiveInfoNotice), (obj) =>
                {
                    LiveInfoNotice args = obj as LiveInfoNotice;
                    if (args == null) return;

                    this.IsPresenterLiving = args.IsLiving;

                    this.CleanBarrageCache();
                    this.ChangeBarrageUpdateTimerState();
                });

                // Replies with BarrageMode, the index used at the last DoBegin. This can differ
                // from iPlayingIndex after a switch that did not restart playback.
                CommImpl.Impl.Register(typeof(ReqVideoIndex), (obj) =>
                {
                    try
                    {
                        ReqVideoIndex args = obj as ReqVideoIndex;
                        if (args != null)
                        {
                            args.act?.Invoke(this.BarrageMode);
                        }
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });

                // Restarts only when the requested mode differs from the current index.
                // ChangeDecodeEngine ignores values outside 0 to 2.
                CommImpl.Impl.Register(typeof(VideoDecoderNotice), (obj) =>
                {
                    try
                    {
                        VideoDecoderNotice args = obj as VideoDecoderNotice;
                        if (args != null)
                        {
                            if (args.DecodeMode != iPlayingIndex)
                            {
                                this.ChangeDecodeEngine(args.DecodeMode);
                            }
                        }
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });

                // Freeze statuses 2 and 3 freeze; any other value unfreezes. In both cases the
                // caches are cleared and the timer state is re-evaluated.
                CommImpl.Impl.Register(typeof(PresenterFreezeStatusChange), (obj) =>
                {
                    PresenterFreezeStatusChange status = obj as PresenterFreezeStatusChange;
                    if (status == null) return;

                    if (status.freezeStatus == 2 || status.freezeStatus == 3)
                    {
                        this.bPresenterFreeze = true;
                    }
                    else
                    {
                        this.bPresenterFreeze = false;
                    }

                    this.CleanBarrageCache();
                    this.ChangeBarrageUpdateTimerState();
                });

                // Sends the new control settings to the player first, then clears the caches, then
                // starts or stops the timer according to bBarrageBtnVisible.
                CommImpl.Impl.Register(typeof(BarrageVisibleNotice), (o) =>
                {
                    try
                    {
                        if (!(o is BarrageVisibleNotice))
                        {
                            return;
                        }

                        this.SendBarrageCtrlMsgToPlayer();
                        this.CleanBarrageCache();
                        this.ChangeBarrageUpdateTimerState();
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });

                // Only resends the control message. The drain batch size follows the new mode on
                // the next tick, because Elapsed reads iBarrageViewMode on every tick.
                CommImpl.Impl.Register(typeof(BarrageViewNotice), (o) =>
                {
                    try
                    {
                        if (!(o is BarrageViewNotice))
                        {
                            return;
                        }

                        this.SendBarrageCtrlMsgToPlayer();
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });

                // Stores the new keyword list in the shared filter that the chat handler below
                // consults.
                CommImpl.Impl.Register(typeof(BulletScreenFilterKeywordChange), (obj) =>
                {
                    try
                    {
                        BulletScreenFilterKeywordChange change = obj as BulletScreenFilterKeywordChange;
                        if (change == null)
                        {
                            return;
                        }

                        BulletScreenFilterKeywords.Instance().SetBulletScreenFilterKeywords(change.vkeywordList);
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });

                // Right-click coordinates are forwarded as a BarrageReport only for players 0 and
                // 2, the same indexes that receive barrage.
                CommImpl.Impl.Register(typeof(ToolWindwoRightBtnUp), (obj) =>
                {
                    try
                    {
                        ToolWindwoRightBtnUp args = obj as ToolWindwoRightBtnUp;
                        if (args == null)
                        {
                            return;
                        }

                        if (iPlayingIndex == 0 || iPlayingIndex == 2)
                        {
                            BarrageReport report = new BarrageReport();
                            report.iPointX = args.PointX;
                            report.iPointY = args.PointY;

                            _writePipe?.SendToCPlusProtocal(report);
                        }
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });


                // Turning the filter on tells the player to clear its TV barrage and empties the
                // local TV cache. Turning it off only clears the flag.
                CommImpl.Impl.Register(typeof(FilterOptionNotice), (obj) =>
                {
                    try
                    {
                        FilterOptionNotice filter = obj as FilterOptionNotice;
                        if (filter != null)
                        {
                            FilterVideoTV = filter.FilterVideoTV;
                            if (FilterVideoTV)
                            {
                                this.SendCleanTVBarrage();
                                this.CleanTVBarrageCache();
                            }
                        }
                    }
                    catch (Exception /*err*/)
                    {
                    }
                });


                // Incoming push events are forwarded only when not frozen, the player is 0 or 2,
                // the presenter is live and the user is not the anchor. URI 6298 gets extra
                // filtering and caching; every other URI goes straight to the pipe.
                NetImpl.Impl.EventArgsPush += (s, e) =>
                {
                    try
                    {
                        if (bPresenterFreeze == true) return;

                        //flv
                        if (this.iPlayingIndex == 0 || this.iPlayingIndex == 2)
                        {
                            if (this.IsPresenterLiving == true)
                            {
                                if (NetImpl.Impl.tafRegister.bAnchor)
                                {
                                    return;//是主播
                                }

                                if (e.lUri == 6298)
                                {
                                    #region 桌面弹幕
                                    if (FilterVideoTV == true) return;

                                    if (ViewModel.WatchViewModel.Instance().bBarrageBtnVisible == false)
                                        return;

                                    // Decodes the raw bytes only to read the sender and check
                                    // tBarrage. The cache keeps the original e.vData.
                                    JceInputStream jceInput = new JceInputStream(e.vData.ToArray());
                                    OnTVBarrageNotice notice = new OnTVBarrageNotice();
                                    notice.ReadFrom(jceInput);

                                    if (notice.tBarrage == null)
                                        return;

                                    // Other users' TV barrage is queued for the timer. The
                                    // logged-in user's own barrage skips the cache and falls
                                    // through to an immediate send.
                                    if (notice.lUid != this.loginProxy.LoginArgs.lUid)
                                    {
                                        //减去自己的
                                        lock (vTVCache)
                                        {
                                            //加入桌面弹幕
                                            if (vTVCache.Count >= 200)
                                            {
                                                // At 200 entries the oldest 100 are removed before
                                                // the add. For example, 200 becomes 100 and then 101
                                                // after the new item.
                                                vTVCache.RemoveRange(0, 100);
                                            }

                                            vTVCache.Add(e.vData);
                                        }

                                        return;
                                    }
                                    #endregion
                                }

                                TafPush pushtv = new TafPush()
                                {
                                    iUri = e.lUri,
                                    vData = e.vData
                                };

                                _writePipe?.SendToPipeProtocal(pushtv);
                            }
                        }

                    }
                    catch (Exception /*err*/)
                    {
                    }
                };

                // Chat events pass the same freeze, player and live checks as pushes. Unlike the
                // push handler, this lambda has no try/catch of its own.
                NetImpl.Impl.EventArgsMsg += (s, e) =>
                {
                    if (bPresenterFreeze == true) return;

                    //flv
                    if (this.iPlayingIndex == 0 || this.iPlayingIndex == 2)
                    {
                        if (this.IsPresenterLiving == false)
                        {
                            return;
                        }

                        #region  聊天框
                        if (ViewModel.WatchViewModel.Instance().bBarrageBtnVisible == false)
                            return;
                        if (NetImpl.Impl.tafRegister.bAnchor)
                        {
                            return;//是主播
                        }

                        // The notice is fully decoded here because its show mode, sender and
                        // content all decide whether it is dropped.
                        JceInputStream jceInput = new JceInputStream(e.vData.ToArray());
                        ZENTERIX.MessageNotice notice = new ZENTERIX.MessageNotice();
                        notice.ReadFrom(jceInput);

                        // Notices with show mode 1 are dropped.
                        if (notice.iShowMode == 1)
                        {
                            return;
                        }

                        if (notice.tUserInfo == null)
                            return;

                        // The keyword filter applies only to other users. The logged-in user's own
                        // messages are never filtered.
                        if (notice.tUserInfo.lUid != this.loginProxy.LoginArgs.lUid)
                        {
                            //聊天框是否过滤
                            if (BulletScreenFilterKeywords.Instance().IsContainKeyword(notice.sContent))
                            {
                                return;
                            }
                        }

                        // The bytes sent on are a re-serialization of the decoded notice, not the
                        // original e.vData.
                        List<byte> msg = WupHelper.RespToBytes<ZENTERIX.MessageNotice>(notice).ToList<byte>();
                        if (msg == null) return;

                        // As with TV barrage, other users' chat is queued and the user's own chat
                        // is sent at once under the event's original URI.
                        if (notice.tUserInfo.lUid != this.loginProxy.LoginArgs.lUid)
                        {
                            lock (vMsgCache)
                            {
                                //加入桌面弹幕
                                if (vMsgCache.Count >= 200)
                                {
                                    vMsgCache.RemoveRange(0, 100);
                                }

                                vMsgCache.Add(msg);
                            }

                            return;
                        }

                        TafPush push = new TafPush()
                        {
                            iUri = e.lUri,
                            vData = msg
                        };

                        _writePipe?.SendToPipeProtocal(push);
                        #endregion
                    }
                };
            }
            catch (Exception /*err*/)
            {
            }
        }

        private string FormatSkTextUseEmojiTag(string content)
        {
            int nPosition = -1;
            if (content.Length > 3)
            {
                if ((nPosition = content.IndexOf("/{")) == -1)
                    return content;
            }
            else
            {
                return content;
            }
            do
            {
                string strTagBinary = "";
                //检查下标越界
                if (nPosition + 5 <= content.Length)
                {
                    char c = content.ElementAt(nPosition + 4);

                    if (c == 'o' || c == 'n' || c == 'i' || c == 'l')
                        strTagBinary = content.Substring(nPosition, 5);
                    else
                        strTagBinary = content.Substring(nPosition, 4);
                }
                else
                {
                    if (nPosition + 4 <= content.Length)
                        strTagBinary = content.Substring(nPosition, 4);
                    else
                        strTagBinary = content.Substring(nPosition, content.Length - nPosition);
                }

                if (strTagBinary.Length > 0)
                {
                    string emojiTag = EmojiStrConverter.ConvertEmojiTagList(strTagBinary);
                    content = content.Remove(nPosition, strTagBinary.Length);
                    if (emojiTag.Length > 0)
                    {
                        //替换成新的emojitag
                        content = content.Insert(nPosition, emojiTag);
                    }
                }
                else
                {
                    return content;
                }

            } while ((nPosition = content.IndexOf("/{")) != -1);

            return content;
        }

        /// <summary>
        /// Converts the view-model barrage settings into the player's control values and sends them
        /// over the write pipe.
        /// </summary>
        private void SendBarrageCtrlMsgToPlayer()
        {
            try
            {
                bool bVisible = ViewModel.WatchViewModel.Instance().bBarrageBtnVisible;       // 弹幕开关
                int viewMode = ViewModel.WatchViewModel.Instance().iBarrageViewMode;          //显示模式
                int transparent = ViewModel.WatchViewModel.Instance().iBarrageTransparentMode;//透明度
                int opacity = ViewModel.WatchViewModel.Instance().iBarrageFontSizeOpacity;  // 字体大小

                BarrageCtrlMsg msg = new BarrageCtrlMsg();
                msg.bIsOpen = bVisible;                       // 弹幕开关
                // Transparency 1 gives 30, 2 gives 55, and any other value keeps 5.
                msg.iOpacity = 5;                             // 强制置为5
                if (transparent == 1)
                    msg.iOpacity = 30;
                else if (transparent == 2)
                    msg.iOpacity = 55;


                //1为集中屏幕显示，3为有全屏固定，4为滚动不集中
                msg.iPos = 4;               // 3(底)为4(滚动不集中)普通模式  1(顶)为面板模式 3(底)为全屏底模式  2顶
                // View mode 1→3, 2→2, 3→1, and any other value keeps 4. For example, mode 2 sends
                // iPos 2.
                if (viewMode == 1)     //面板模式
                {
                    msg.iPos = 3;
                }
                else if (viewMode == 2)     //全屏顶
                {
                    msg.iPos = 2;
                }
                else if (viewMode == 3)    //全屏底
                {
                    msg.iPos = 1;
                }

                // Font setting 1 gives 20, 2 gives 28, and any other value keeps 24.
                msg.iFontSize = 24;
                if (opacity == 1)            // 低级 20
                    msg.iFontSize = 20;
                else if (opacity == 2)       // 高级 28
                    msg.iFontSize = 28;

                _writePipe?.SendToCPlusProtocal(msg);
                // The log records the raw view-model values, not the mapped ones actually sent.
                string info = string.Format("send barrage ctrl msg to player: IsOpen={0}, BarragePos={1}, BarrageOpacity={2}", bVisible, viewMode, transparent);
                CommImpl.Impl.PostMessage(new TafLog(info));
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// Tells the player to clear the TV barrage it already has. Used when the TV filter is
        /// switched on.
        /// </summary>
        private void SendCleanTVBarrage()
        {
            try
            {
                CleanTVBarrage msg = new CleanTVBarrage();
                _writePipe?.SendToCPlusProtocal(msg);
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// Sends only the logged-in uid. The player appears to use it alongside the barrage data;
        /// nothing else about the user is sent.
        /// </summary>
        private void SendUserInfoToPlayer()
        {
            try
            {
                if (this.loginProxy == null || this.loginProxy.LoginArgs == null)
                {
                    return;
                }

                UserInfo info = new UserInfo();
                info.lUid = this.loginProxy.LoginArgs.lUid;

                _writePipe?.SendToCPlusProtocal(info);

                TafLog log = new TafLog("send user info to player");
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// The filter flag is set by an asynchronous reply. Until that reply arrives, FilterVideoTV
        /// keeps its default of false and TV barrage is not filtered.
        /// </summary>
        private void UpdateFilterOption()
        {
            try
            {
                FilterOptionReq req = new FilterOptionReq();
                req.act += (obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        var rsp = obj as FilterOptionRsp;
                        if (rsp == null)
                        {
                            return;
                        }

                        this.FilterVideoTV = rsp.FilterVideoTV;
                    }
                    catch (Exception /*err*/)
                    {
                    }
                };

                CommImpl.Impl.SendMessage(req);
            }
            catch (Exception /*err*/)
            {
            }
        }

        private void InitPlayerPath()
        {
            try
            {
                // Built only once. If the entry path has no backslash after position 0, the list
                // stays empty.
                if (PlayerPathList != null) return;
                //1.加入播放器可执行程序全路径
                PlayerPathList = new List<string>();
                // The player paths are built from the entry assembly's folder. The mini and module
                // players sit under a Player folder next to a parent path that is 5 characters
                // shorter, while ElmeRex sits beside the executable. The list order
                // defines indexes 0, 1 and 2.
                string sRoot = System.Reflection.Assembly.GetEntryAssembly().Location;
                int nIndex = sRoot.LastIndexOf('\\');
                if (nIndex > 0)
                {
                    // For example, with "D:\Zx\frame\w.exe" nIndex is 11, so the first 6
                    // characters "D:\Zx\" are kept and the Player subfolder is combined onto them.
                    string sRoot1 = sRoot.Substring(0, nIndex - 5);   //获取apk所在文件夹
                    //player
                    string sPlayer = Path.Combine(sRoot1, @"Player\huyaplayerMini.exe");
                    PlayerPathList.Add(sPlayer);

                    //ElmeRex
                    string sElmeRex = Path.Combine(sRoot.Substring(0, nIndex), "ElmeRex.exe");
                    PlayerPathList.Add(sElmeRex);

                    //huyaplayerModule播放器
                    string sStandardPlayer = Path.Combine(sRoot1, @"Player\huyaplayerModule.exe");
                    PlayerPathList.Add(sStandardPlayer);
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// 管道初始化
        /// </summary>
        private void _initPipe()
        {
            // Creates fresh read and write pipe servers on every launch. Older servers keep their
            // handlers, but the sender checks in the connect and read handlers compare against the
            // current fields, so their events are ignored.
            try
            {
                // The name joins the current tick count and a random number, so each launch gets a
                // name no earlier player is waiting on.
                Random random = new Random((int)(DateTime.Now.Ticks % 10000));
                sPipeName = DateTime.Now.Ticks.ToString() + "_" + random.Next().ToString();
                _readPipe = new ReadPipeServer();
                _readPipe.EventReadEvent += OnEventReadEvent;
                _readPipe.EventConnected += OnPipeEventConnected;
                _readPipe.EventError += OnPipeEventError;
                _readPipe.CreatePipe(sPipeName);
                _writePipe = new WritePipeServer();
                _writePipe.EventConnected += OnWritePipeEventConnected;
                _writePipe.CreatePipe(sPipeName);
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// Switches the player engine: stops the current player, marks the pipe disconnected so
        /// DoBegin launches a new process, and restarts only while the presenter is live. For
        /// example, index 1 with DecodeMode 2 stops the current player and starts index 2 at the
        /// saved volume and stream.
        /// </summary>
        private void ChangeDecodeEngine(int iDecode)
        {
            try
            {
                if (iDecode < 0 || iDecode > 2) return;
                //1.设置编码引擎
                this.iPlayingIndex = iDecode;

                // Must run before bPipeConnected is cleared, because Stop sends the StopNotice
                // only while connected. The 0 marks the stop as coming from this side.
                this.Stop(0);
                this.bPipeConnected = false;
                //2.直播还在继续
                if (IsPresenterLiving)
                {
                    this.DoBegin(this.iNowVolume, curStreamInfo);
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// 开始播放
        /// </summary>
        /// <param name="volume">音量</param>
        /// <param name="streamInfo">数据流信息</param>
        internal void DoBegin(int volume, StreamInfo streamInfo)
        {
            // Either reuses a connected player, sending only the new stream and volume, or
            // launches a new process. Afterwards it records the engine, announces it on the bus,
            // updates the drain timer and sends reports.
            try
            {

                // The reply sets iPlayingIndex. Whether it affects this start depends on when its
                // callback runs compared with the index read below.
                this.ReqVideoDecoderType();

                this.curStreamInfo = streamInfo;
                this.IsLiving = true;
                //还没有连通之前，不发送数据给播放器
                if (bPipeConnected)
                {
                    NoticeStream(streamInfo);
                    this.Volume(volume);
                }
                else
                {
                    // If the chosen executable is missing, the next index modulo 3 is tried once
                    // without checking that file. For example, a missing index 2 falls back to 0.
                    if (File.Exists(PlayerPathList[this.iPlayingIndex]))
                    {
                        Start(PlayerPathList[this.iPlayingIndex], streamInfo, volume);
                    }
                    else
                    {
                        this.iPlayingIndex = (this.iPlayingIndex + 1) % 3;
                        Start(PlayerPathList[this.iPlayingIndex], streamInfo, volume);
                    }
                }

                //初始化弹幕模式
                this.BarrageMode = this.iPlayingIndex;
                CurVideoIndexNotice index = new CurVideoIndexNotice();
                index.VideoIndex = this.BarrageMode;
                CommImpl.Impl.PostMessage(index);
                //弹幕
                this.ChangeBarrageUpdateTimerState();

                // Each index sends its own event key; an index outside 0 to 2 sends none.
                if (this.iPlayingIndex == 0)
                {
                    ReportEvent report = new ReportEvent();
                    report.sEventKey = "dxvaplayer_nop2p";
                    CommImpl.Impl.PostMessage(report);
                }
                else if (this.iPlayingIndex == 1)
                {
                    ReportEvent report = new ReportEvent();
                    report.sEventKey = "vlcplayer";
                    CommImpl.Impl.PostMessage(report);
                }
                else if (this.iPlayingIndex == 2)
                {
                    ReportEvent report = new ReportEvent();
                    report.sEventKey = "dxvaplayer";
                    CommImpl.Impl.PostMessage(report);
                }

                string info = string.Format("video player index={0}", this.iPlayingIndex);
                CommImpl.Impl.PostMessage(new TafLog(info));

                this.PlayerP2PReport(streamInfo);
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// Sends one metric tagged with the anchor id, bit rate, line and player type. Any index
        /// outside 0 to 2 is tagged as an unknown type.
        /// </summary>
        private void PlayerP2PReport(StreamInfo streamInfo)
        {
            Dictionary<string, string> dicDimensionsList = new Dictionary<string, string>();

            dicDimensionsList.Add("anchoruid", streamInfo.lPid.ToString());
            dicDimensionsList.Add("coderate", streamInfo.iCurRate.ToString());
            dicDimensionsList.Add("line", streamInfo.iCurLine.ToString());

            switch (iPlayingIndex)
            {
                case 0:
                    {
                        dicDimensionsList.Add("playertype", "dxvaplayer_nop2p");
                    }
                    break;
                case 1:
                    {
                        dicDimensionsList.Add("playertype", "vlcplayer");
                    }
                    break;
                case 2:
                    {
                        dicDimensionsList.Add("playertype", "dxvaplayer");
                    }
                    break;
                default:
                    {
                        dicDimensionsList.Add("playertype", "Unknow Type");
                    }
                    break;
            }

            this.ReportQuality("player.p2p.details", dicDimensionsList, 0, 0, ZENTERIX.EUnit.EUnit_Count);
        }

        /// <summary>
        /// Wraps a single metric with its dimensions in a MetricSet, fills in the user id through
        /// the login proxy, serializes it and hands it to the network layer.
        /// </summary>
        private void ReportQuality(string MetricName, Dictionary<string, string> dicDimensionList, int iSuccessCode = 0, int iRetCode = 0, ZENTERIX.EUnit unit = ZENTERIX.EUnit.EUnit_Count)
        {
            try
            {
                ZENTERIX.Metric item = new ZENTERIX.Metric();
                item.vDimension = new List<ZENTERIX.Dimension>();
                if (dicDimensionList != null)
                {
                    foreach (KeyValuePair<string, string> pair in dicDimensionList)
                    {
                        ZENTERIX.Dimension dimension = new ZENTERIX.Dimension();
                        dimension.sName = pair.Key;
                        dimension.sValue = pair.Value;
                        item.vDimension.Add(dimension);
                    }
                }
                item.sMetricName = MetricName;
                item.eUnit = (int)unit;
                // A local-time DateTime tick count, in 100-nanosecond units since year 1, not a
                // Unix timestamp.
                item.iTS = DateTime.Now.Ticks;
                item.iSuccess = iSuccessCode;
                item.iRetCode = iRetCode;
                ZENTERIX.MetricSet request = new ZENTERIX.MetricSet();
                request.tId = new ZENTERIX.UserId();
                NetImpl.Impl.loginProxy.FillUserId(request.tId);
                request.vMetric = new List<ZENTERIX.Metric>();
                request.vMetric.Add(item);

                List<byte> data = WupHelper.RespToBytes<ZENTERIX.MetricSet>(request).ToList<byte>();
                if (data != null)
                {
                    NetImpl.Impl.ReportQuality(data);
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// 播放器切换
        /// </summary>
        private void ChangeVideoEngine()
        {
            // Cycles the engine 0→1→2→0 when the player reports a failure, at most 10 times. For
            // example, index 2 becomes (2+1)%3 = 0, and ChangeDecodeEngine restarts if the
            // presenter is live.
            if (iChangeVideoEngine < 10)
            {
                ++iChangeVideoEngine;
                ++iPlayingIndex;
                this.iPlayingIndex = iPlayingIndex % 3;
                this.ChangeDecodeEngine(this.iPlayingIndex);
            }
        }

        /// <summary>
        /// Asks for the configured decoder once. The callback stores the reply's DecodeMode in
        /// iPlayingIndex and ends further requests.
        /// </summary>
        internal void ReqVideoDecoderType()
        {
            try
            {
                if (this.IsFirstInit == false)
                {
                    return;
                }

                VideoDecoderReq req = new VideoDecoderReq();
                req.act += (obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        var rsp = obj as VideoDecoderRsp;
                        if (rsp == null)
                        {
                            return;
                        }

                        this.iPlayingIndex = rsp.DecodeMode;
                        this.IsFirstInit = false;
                    }
                    catch (Exception /*err*/)
                    {
                    }
                };

                CommImpl.Impl.Request(req);
            }
            catch (Exception /*err*/)
            {
            }
        }
        #endregion

        #region 管道
        /// <summary>
        /// Errors are ignored unless the pipe is connected and the name matches the current pipe.
        /// The flag is cleared before EventDisConnected fires, a crash event is reported, and the
        /// wait timer is stopped.
        /// </summary>
        private void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            try
            {
                if (bPipeConnected == false)
                {
                    return;
                }

                if (sPipeName == e.sPipeName)
                {
                    bPipeConnected = false;
                    EventDisConnected?.Invoke(this, null);
                    //report crash
                    this.ReportPlayerCrash("pipe_error");
                    CommImpl.Impl.PostMessage(new TafLog("pipe is error"));
                    waitTimer?.Stop();
                }
            }
            catch (Exception /*err*/)
            {
            }
        }
        /// <summary>
        /// Only a connect on the current read pipe counts as connected. Commands such as Volume and
        /// Stop wait on this flag.
        /// </summary>
        private void OnPipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                if (sender == _readPipe)
                {
                    this.bPipeConnected = true;
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// On the write pipe's connect, the player receives the barrage settings, the timer state
        /// is refreshed and the uid is sent. This does not change bPipeConnected.
        /// </summary>
        private void OnWritePipeEventConnected(object sender, EventArgs e)
        {
            if (sender == _writePipe)
            {
                CommImpl.Impl.PostMessage(new TafLog("write pipe is connected"));
                this.SendBarrageCtrlMsgToPlayer();
                this.ChangeBarrageUpdateTimerState();

                SendUserInfoToPlayer();
            }
        }

        /// <summary>
        /// Each buffer is decoded as a UniPacket holding a PipeProtocol. URI 1 goes to local
        /// handling, URI 2 is forwarded to the server, and any other value is ignored.
        /// </summary>
        private void OnEventReadEvent(object sender, PipeReadEventArgs e)
        {
            try
            {
                if (sender != _readPipe)
                {
                    return;
                }

                UniPacket uni1 = new UniPacket();
                uni1.Decode(e.byteBuf, 0);
                PipeProtocol proto = uni1.PacketToResp<PipeProtocol>() as PipeProtocol;
                if (proto == null)
                {
                    return;
                }

                if (proto.iUri == 1)
                {
                    this._DoProcessToServer(proto);

                }
                else if (proto.iUri == 2)
                {
                    this._DoTafReq(proto);
                }
            }
            catch (Exception /*err*/)
            {
            }
        }
        #endregion

        #region 播放器操作
        /// <summary>
        /// 停止播放器
        /// </summary>
        /// <param name="iRet">0:frame主动停止播放 1:暂停 2:视频播放结束，播放器自动停止播放</param>
        internal void Stop(int iRet = 2)
        {
            // iRet defaults to 2. Stopping the wait timer keeps a deliberate stop from being
            // reported as a connect timeout. The flag is left unchanged, so a later DoBegin can
            // reuse the same process.
            try
            {
                this.IsLiving = false;
                waitTimer?.Stop();
                if (bPipeConnected)
                {
                    StopNotice msg = new StopNotice();
                    msg.iRet = iRet;
                    _writePipe?.SendToCPlusProtocal(msg);
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        internal void Volume(int iVolume)
        {
            try
            {
                // The saved volume changes only while connected, so a volume set while
                // disconnected is not kept for a restart.
                if (bPipeConnected)
                {
                    iNowVolume = iVolume;
                    VolumeNotice volume = new VolumeNotice();
                    volume.iValue = iVolume;
                    _writePipe?.SendToCPlusProtocal(volume);
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        internal void Pause()
        {
            // Toggles between pause and resume. Pause sends StopNotice with 1, while resume goes
            // through the view model instead of the pipe. Neither does anything while
            // disconnected.
            try
            {
                if (bPipeConnected)
                {
                    if (IsLiving)
                    {
                        this.IsLiving = false;

                        StopNotice msg = new StopNotice();
                        msg.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(msg);
                    }
                    else
                    {
                        this.IsLiving = true;

                        //重新播放前调一下接口，保证码率选择正确
                        ViewModel.WatchViewModel.Instance().ReplayVideo();
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        public void NoticeWindowMessage(int iMsg)
        {
            try
            {
                // Each message is sent from a thread-pool work item, so successive calls may reach
                // the pipe in any order. The int travels as the boxed state and is parsed back.
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        WindowNotice msg = new WindowNotice();
                        msg.lMsg = int.Parse(state.ToString());
                        _writePipe?.SendToCPlusProtocal(msg);
                    }
                    catch (Exception /*err*/)
                    {
                    }
                }, iMsg);
            }
            catch (Exception /*err*/)
            {
            }
        }

        public void NoticeStream(StreamInfo streamInfo)
        {
            try
            {
                // Unlike Volume and Stop, this sends without checking bPipeConnected.
                _writePipe?.SendToCPlusProtocal(streamInfo);
            }
            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// 启动播放器
        /// </summary>
        /// <param name="sExePath">播放器可执行文件路径</param>
        /// <param name="streamInfo">码率线路</param>
        /// <param name="volume">音量</param>
        private void Start(string sExePath, StreamInfo streamInfo, int volume)
        {
            // Order matters: new pipes first so their name can go into the start arguments, then
            // the flag is cleared, the process is launched, the timeout is armed, and the old
            // process is scheduled for cleanup.
            try
            {
                _initPipe();//初始化管道

                iNowVolume = volume;
                string Args = ProtocalConverter.ConvertToBase64<StartArgs>(new StartArgs
                {
                    hWnd = hClientWnd.ToInt64(),
                    iVolume = volume,
                    sPipeName = sPipeName,
                    streamInfo = streamInfo,
                    bIntelDecode = true,
                    sLogPath = GetLogPathForDecoder()
                });
                bPipeConnected = false;
                Process oldProcess = _process;
                // If the executable cannot be started, Process.Start throws. The outer catch
                // swallows it, so no timer is armed and no old process is cleaned up.
                _process = System.Diagnostics.Process.Start(sExePath, Args);

                // The timer is created once with AutoReset off, so it fires a single time per
                // Start. Later launches stop it and start it again, which restarts the 5-second
                // countdown.
                if (waitTimer == null)
                {
                    waitTimer = new System.Timers.Timer();
                    waitTimer.Interval = 5000;
                    waitTimer.AutoReset = false;
                    waitTimer.Elapsed += (object s, ElapsedEventArgs args) =>
                    {

                        // Checks the flag only when it fires. It reports a crash under
                        // pipe_connected_timeout for the current index and raises
                        // EventPipeConnectedTimeOut.
                        if (!bPipeConnected)
                        {
                            //report crash
                            this.ReportPlayerCrash("pipe_connected_timeout");
                            EventPipeConnectedTimeOut?.Invoke(this, null);
                            CommImpl.Impl.PostMessage(new TafLog("pipe connect time out"));
                        }
                    };
                }
                else
                {
                    waitTimer?.Stop();
                }
                //超时处理
                waitTimer?.Start();

                //释放旧的播放器进程
                if (oldProcess != null && !oldProcess.HasExited)
                {
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            Thread.Sleep(2000);
                            Process process = state as Process;
                            if (process != null && !process.HasExited)
                            {
                                process.Kill();
                                process.Close();
                                TafLog logg = new TafLog("force kill process, current player index :" + this.iPlayingIndex.ToString(), true);
                                CommImpl.Impl.PostMessage(logg);
                            }
                        }
                        catch (Exception exx)
                        {
                            TafLog logp = new TafLog(exx.Message, true);
                            CommImpl.Impl.PostMessage(logp);
                        }
                    }, oldProcess);
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        private void ReportPlayerCrash(string sSection)
        {
            try
            {
                // Builds the report key from the section and the engine. For example, "pipe_error"
                // with index 1 gives "Show/Audience/pipe_error/liveroom/vlcplayer". Indexes
                // outside 0 to 2 report nothing.
                string sPlayerReport = "";

                if (this.iPlayingIndex == 0)
                {
                    sPlayerReport = "Show/Audience/" + sSection + "/liveroom/speedplayer";
                }
                else if (this.iPlayingIndex == 1)
                {
                    sPlayerReport = "Show/Audience/" + sSection + "/liveroom/vlcplayer";
                }
                else if (this.iPlayingIndex == 2)
                {
                    sPlayerReport = "Show/Audience/" + sSection + "/liveroom/standardplayer";
                }

                if (sPlayerReport.Length > 0)
                {
                    ReportEvent req = new ReportEvent();
                    req.sEventKey = sPlayerReport;
                    CommImpl.Impl.PostMessage(req);
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        private void _DoTafReq(PipeProtocol obj)
        {
            try
            {
                // Unwraps a server request sent by the player, forwards it over the network and
                // sends the reply back through the pipe.
                QuaneRex.TafReq req = obj.vData.ToArray().ByteToResp<QuaneRex.TafReq>() as QuaneRex.TafReq;
                if (req == null)
                {
                    return;
                }

                Zenterix.MessageBus.CmdNet.TafReq reqTemp = new Zenterix.MessageBus.CmdNet.TafReq();
                reqTemp.Pack = WupHelper.MakeupPacket(req.vData.ToArray());
                // TempObj carries the original request into act2 as objAct, which supplies the id,
                // mode and function name for the reply.
                reqTemp.TempObj = req;
                reqTemp.act2 = (pack, objAct) =>
                {
                    try
                    {
                        var reqTemp1 = objAct as QuaneRex.TafReq;
                        if (reqTemp1 == null)
                        {
                            return;
                        }

                        if (pack == null)
                        {
                            return;
                        }

                        QuaneRex.TafRsp rsp = new TafRsp();
                        rsp.iReqId = reqTemp1.iReqId;
                        rsp.iReqMode = reqTemp1.iReqMode;
                        rsp.sFuncName = reqTemp1.sFuncName;
                        // The reply packet takes the player's request id, so the player can match
                        // it to the call that produced it.
                        pack.RequestId = reqTemp1.iReqId;
                        rsp.vData = pack.Encode().ToList<byte>();

                        _writePipe?.SendToPipeProtocal(rsp);
                        TafLog logg = new TafLog(string.Format("back req to huyaplayer: reqid={0},funcname={1}, server={2}", pack.RequestId, pack.FuncName, pack.ServantName));
                        CommImpl.Impl.PostMessage(logg);
                    }
                    catch (Exception /*err*/)
                    {
                    }
                };

                // The player's numeric request mode is cast directly to the enum, so it is carried
                // by number, not by name.
                reqTemp.eReqMode = (Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag)req.iReqMode;
                NetImpl.Impl.NetRequest(reqTemp);

                TafLog log = new TafLog("huyaplayer req is sended to server");
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception ex)
            {
                TafLog logEx = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(logEx);
            }
        }

        private void _DoProcessToServer(PipeProtocol obj)
        {
            try
            {
                // Dispatches on the inner URI. Any value not listed is ignored.
                ProcessToServer rsp = obj.vData.ToArray().ByteToResp<ProcessToServer>();
                switch ((kProcessToServer)rsp.iUri)
                {
                    case kProcessToServer.kSecPackTypeStreamInfoReq:
                        {
                            _DoStreamInfoReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeCreateDirectXReq:
                        {
                            _DoCreateDirectXReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeIntelVPPReq:
                        {
                            _DoIntelVPPReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeVideoBufferReq:
                        {
                            _DoVideoBufferReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeBarrageInfo:
                        {
                            DoBarrageReportReq(rsp);
                        }
                        break;
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        private void _DoVideoBufferReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                // No state changes here; subscribers of EventVideoBuffer get the decoded request.
                VideoBufferReq req = rsp.vData.ToArray().ByteToResp<VideoBufferReq>();
                if (req == null)
                {
                    return;
                }

                this.EventVideoBuffer?.Invoke(req, null);

            }
            catch (Exception /*err*/)
            {
            }
        }

        private void _DoIntelVPPReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                IntelVPPReq req = rsp.vData.ToArray().ByteToResp<IntelVPPReq>();
                if (req == null)
                {
                    return;
                }

                // Only iRet 1 is reported, as an event; other values are ignored.
                if (req.iRet == 1)
                {
                    //使用vpp
                    ReportEvent vpp = new ReportEvent();
                    vpp.sEventKey = "InterVPP";
                    CommImpl.Impl.PostMessage(vpp);
                }
            }
            catch (Exception /*err*/)
            {
            }
        }

        private void _DoCreateDirectXReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                CreateDirectXReq obj = rsp.vData.ToArray().ByteToResp<CreateDirectXReq>();
                if (obj == null)
                {
                    return;
                }

                // Any iRet other than 1 moves to the next engine through ChangeVideoEngine, which
                // is limited to 10 switches.
                if (obj.iRet != 1)
                {
                    this.ChangeVideoEngine();
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        private void _DoStreamInfoReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                StreamInfoReq req = rsp.vData.ToArray().ByteToResp<StreamInfoReq>();
                if (req == null)
                {
                    return;
                }

                // Asks the host for the current FLV address each time, stores it on curStreamInfo
                // and sends the whole object. A StreamInfo created here carries only the address.
                string FlvUri = null;
                FlvUri = GetFlvAction.Invoke();

                if (this.curStreamInfo != null)
                {
                    this.curStreamInfo.sFlvUri = FlvUri;
                }
                else
                {
                    this.curStreamInfo = new StreamInfo();
                    this.curStreamInfo.sFlvUri = FlvUri;
                }

                _writePipe?.SendToCPlusProtocal(this.curStreamInfo);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }


        private void DoBarrageReportReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                BarrageInfo info = rsp.vData.ToArray().ByteToResp<BarrageInfo>();

                if (info == null)
                {
                    return;
                }

                BarrageClickedNotice notice = new BarrageClickedNotice();

                notice.Uid = info.lUid;
                notice.Nick = info.sNick;
                notice.Content = info.sContent;
                // Converts from the player's coordinates using the DPI scale, truncating toward
                // zero. For example, 300 at scale 1.5 gives 200.
                notice.ClickedX = (int)(info.iPointX / NoTitleWindowBase.dDpiScale);
                notice.ClickedY = (int)(info.iPointY / NoTitleWindowBase.dDpiScale);
                // TV barrage is reported as type 1 and chat as type 0.
                notice.BarrageType = info.bTVBarrage ? 1 : 0;

                CommImpl.Impl.PostMessage(notice);
            }
            catch (Exception /*err*/)
            {
            }
        }

        public bool IsSupportHecv()
        {
            try
            {
                return false;
            }
            catch (Exception /*err*/)
            {
            }
            return false;
        }

        /// <summary>
        /// 更改弹幕更新timer的状态（开启或关闭）
        /// </summary>
        private void ChangeBarrageUpdateTimerState()
        {
            // The timer runs only when BarrageMode is 0 or 2, the presenter is live, playback is
            // not frozen and barrage is visible; in every other case it is stopped. The second log
            // line is written only when the first two checks pass.
            try
            {
                if (UpdateTimer == null)
                    return;
                string str = string.Format("player index = {0}", this.BarrageMode);
                CommImpl.Impl.PostMessage(new TafLog(str));
                if (this.BarrageMode != 0 && this.BarrageMode != 2)
                {
                    //处理桌面弹幕
                    if (UpdateTimer.Enabled)
                    {
                        UpdateTimer.Stop();
                    }

                    return;
                }

                if (this.IsPresenterLiving == false || this.bPresenterFreeze) //主播没有直播
                {
                    //处理桌面弹幕
                    if (UpdateTimer.Enabled)
                    {
                        UpdateTimer.Stop();
                    }

                    return;
                }

                bool bOpen = ViewModel.WatchViewModel.Instance().bBarrageBtnVisible;
                if (bOpen)
                {
                    if (UpdateTimer.Enabled == false)
                    {
                        UpdateTimer.Start();
                    }
                }
                else
                {
                    if (UpdateTimer.Enabled)
                    {
                        UpdateTimer.Stop();
                    }
                }

                str = string.Format("barrage open = {0}", bOpen);
                CommImpl.Impl.PostMessage(new TafLog(str));
            }
            catch (Exception /*err*/)
            {
            }
        }

        private void CleanTVBarrageCache()
        {
            try
            {
                if (vTVCache != null)
                {
                    lock (vTVCache)
                    {
                        // Locks before clearing because the push handler and the timer may be
                        // using the list at the same moment.
                        vTVCache.Clear();
                    }
                }

                CommImpl.Impl.PostMessage(new TafLog("clean tv barrage cache"));
            }

            catch (Exception /*err*/)
            {
            }
        }

        private void CleanBarrageCache()
        {
            try
            {
                // The TV cache is cleared through its helper first, then the chat cache under its
                // own lock. Each clear also writes a log line.
                this.CleanTVBarrageCache();

                if (vMsgCache != null)
                {
                    lock (vMsgCache)
                    {
                        vMsgCache.Clear();
                    }
                }


                CommImpl.Impl.PostMessage(new TafLog("clean all barrage cache"));
            }

            catch (Exception /*err*/)
            {
            }
        }

        /// <summary>
        /// 获取解码器的日志目录
        /// </summary>
        /// <returns></returns>
        private string GetLogPathForDecoder()
        {
            // Returns a per-day folder under the roaming application data directory and creates it
            // if needed. Any exception makes it return an empty path, which is still passed to the
            // player in StartArgs.
            try
            {
                string destPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                //子目录
                destPath = destPath + @"\ZenterixPc\log";
                string strFullPath = string.Format(@"{0}\{1}", destPath, DateTime.Now.ToString("yyyy_MM_dd"));
                if (!Directory.Exists(strFullPath))
                {
                    Directory.CreateDirectory(strFullPath);
                }

                return strFullPath;
            }
            catch
            {

            }
            return "";
        }
        #endregion

    }
    #endregion
}
