using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.VideoStream;
using MsgBus;
using Wup;
using Wup.Jce;
using Impl = Zenterix.MessageBus.CommImpl.Impl;
using NetImpl = Zenterix.MessageBus.NetImpl;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        /// <summary>
        /// Read and written under lock(this) in InitMediaModule and UnInitMediaModule. True means
        /// init has been started, not that it succeeded.
        /// </summary>
        private bool _bInitMedia;

        public JiaoYou.RoomModule.Viwer.QQVIPListWnd QQVipWnd = null;

        private int _iListCount;

        private int _iPresenterLevelTryCount; //请求次数
        private bool _bShowPresenterLevel;    //是否展示等级
        private bool _bPresenterMedalLightUp; //勋章是否获取
        private bool _bPresenterLevelMax;     //是否达到满级
        private long _lPresenterLevelUpLeftExp; //距离升级进度条
        private int _iPresenterLevelUpProgressValue;//进度条值

        private int _iPresenterGrowRank;                //主播成长排名
        private long _lPresenterWeekIncExp;             //本周增加经验
        private long _iFireCount;
        private long _iRenQiCount;
        private int _iAddedSharedCount;
        private int _iAddedSubscribeCount;
        /// <summary>
        /// 重定位 video.dll
        /// </summary>
        private int videoWidgetX;
        private int videoWidgetY;
        private int videoWidgetW;
        private int videoWidgetH;
        /// <summary>
        /// Standard Win32 message ids for window move and resize.
        /// </summary>
        private const int WM_MOVE = 3;
        private const int WM_SIZE = 5;


        /// <summary>
        /// 初始化VideoModule
        /// </summary>
        public void InitMediaModule()
        {
            try
            {
                if (_bInitMedia)
                {
                    return;
                };

                bool bInit = false;
                // The flag is set before MediaInterface.init runs, so if init throws it stays true
                // and later calls skip init until UnInitMediaModule clears it. The unlocked check
                // above is only a shortcut, and this locked read-and-set lets just one caller go
                // on.
                lock (this)
                {
                    bInit = _bInitMedia;
                    _bInitMedia = true;
                }


                if (!bInit)
                {
                    if (lCurrentUserId == 0)
                    {
                        // Falls back to the anonymous login uid. If that is also 0, a random id is
                        // used in the range 1399511627776 to 1401659111422, because Random.Next()
                        // returns 0 to int.MaxValue - 1.
                        lCurrentUserId = CenterInfo.Instance().lAnonymousLoginUid;
                        if (lCurrentUserId == 0)
                        {
                            Random random = new Random();
                            // Random.Next() is never negative, so the id is never below the base
                            // value.
                            lCurrentUserId = 1399511627776L + random.Next();
                        }
                    }

                    // The second to last argument is 67 in the test environment and 66 otherwise.
                    // AudienceWndHandle is passed as the render window.
                    MediaInterface.init(
                        lPid,
                        lTid,
                        lSid,
                        lCurrentUserId,
                        NetImpl.Impl.IsTestEnviroment(),
                        iVoiceVolume,
                        (int)AudienceWndHandle,
                        0,
                        0,
                        0,
                        0,
                        NetImpl.Impl.IsTestEnviroment() ? 67 : 66,
                        ModuleType.kModuleLive
                        );
                }
            }
            catch (Exception ex)
            {

                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 反初始化Media模块
        /// </summary>
        public void UnInitMediaModule()
        {
            try
            {
                // Video is stopped before audio, and both go before the module is uninitialised.
                // The flag is cleared last so InitMediaModule can run again. If any step throws,
                // the flag stays true.
                unInitVideo();
                unInitAudio();
                MediaInterface.unInit(ModuleType.kModuleLive);
                lock (this)
                {
                    _bInitMedia = false;
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 结束音频
        /// </summary>
        private void unInitAudio()
        {
            // Stops every stream of the live module, both pushed and pulled.
            MediaInterface.stopAllStream(ModuleType.kModuleLive);
        }

        /// <summary>
        /// 监听报语音通知
        /// </summary>
        public void inAudioAction()
        {
            // Each call registers another handler, so call this only once per view model.
            Impl.Register(typeof(ModuleSDK2Client), obj =>
            {
                try
                {
                    var pModSdk2Client = obj as ModuleSDK2Client;
                    // Messages from other modules share this channel, so only kModuleLive ones are
                    // handled.
                    if (pModSdk2Client == null || pModSdk2Client.iType != ModuleType.kModuleLive)
                    {
                        return;
                    }
                    if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientMicVol)
                    {
                        // With no presenter yet (lPid <= 0), volume reports are ignored, and the
                        // speaking animation timer is not started.
                        if (this.lPid <= 0)
                            return;
                        if (!speakingAnimTimer.Enabled)
                            speakingAnimTimer.Start();
                        var p = pModSdk2Client.objData as UserVoiceVolume;
                        // A seat counts as speaking above volume 10. The presenter indicator uses
                        // a lower threshold of 5.
                        bool isSpeaking = p.iVolume > 10;
                        foreach (var meetingSeat in getSeatUserInfo())
                        {
                            if (meetingSeat.lUid == p.lUid)
                            {
                                // Muted seats and seats with the mic closed never show as
                                // speaking, whatever the reported volume. Every seat whose uid
                                // matches is updated.
                                if (meetingSeat.bSilience || !meetingSeat.bIsOpenMike)
                                {
                                    meetingSeat.bIsSpeaking = false;
                                }
                                else
                                {
                                    meetingSeat.bIsSpeaking = isSpeaking;
                                }
                            }
                        }
                        if (p.lUid == lPid)
                        {
                            // The presenter flag is forced false while the presenter's mic is
                            // closed.
                            bPresentSpeaking = bPresenterOpenMike ? p.iVolume > 5 : false;
                        }
                    }
                    else if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientPubStreamStateChange)
                    {
                        var p = pModSdk2Client.objData as PushStreamState;
                        if (this.lPid <= 0)
                            return;
                        // Only state 1 for this client's own uid updates the audio stream URL.
                        // Other users' push states are ignored.
                        if (p.iState == 1 && this.lCurrentUserId == p.lUid)
                        {
                            this.UpdateUserAudioStreamUrl(p.sStreamName);
                        }

                    }
                    else if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientJoinVoiceChannelSuccess)
                    {
                        // Audio settings are reapplied each time the voice channel is joined.
                        UpdateAudioSetting();
                    }
                    else if (pModSdk2Client.lUri == (long)TafUri.kModuleSDK2ClientOnPullStreamSuccess)
                    {
                        // After a pull succeeds, the pending stream list is emptied.
                        vTempStreams.vStreamsInfo.Clear();
                    }
                }
                catch (Exception e)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });

            Impl.Register(typeof(WinCloseNotice), obj =>
            {
                try
                {
                    // Only a viewer who is neither the anchor nor the presenter has a seat to give
                    // up when the window closes.
                    if (!anchorVM.bIsAnchor &&
                        lPid != CenterInfo.Instance().UserId(false).lUid)
                    {
                        if (eSeatState == MeetingSeatState.kInSeat)
                        {
                            // Leaving or cancelling is sent before the close goes on, and the 100
                            // ms sleep blocks this handler so the request can go out first.
                            DoLeaveMeetingSeat();
                            System.Threading.Thread.Sleep(100);
                        }
                        else if (eSeatState == MeetingSeatState.kApplying)
                        {
                            CancelApplyMeetingSeatCmd.Execute(null);
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
                catch (Exception e)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });
        }

        public ObservableCollection<QQVipItemInfo> vQQVipList
        {
            get
            {
                return _vQQVipList;
            }
            set
            {
                Set("vQQVipList", ref _vQQVipList, value);
            }
        }

        public int iListCount
        {
            get
            {
                return _iListCount;
            }
            set
            {
                Set("iListCount", ref _iListCount, value);
            }
        }

        public string sQQVipWinTittle
        {
            get
            {
                return _sQQVipWinTittle;
            }
            set
            {
                Set("sQQVipWinTittle", ref _sQQVipWinTittle, value);
            }
        }

        public string toHex(int digit)
        {
            // Pads to two digits: 5 becomes "05" and 255 becomes "FF". This fits values 0 to 255,
            // which a Color channel always is.
            string h = digit.ToString("X");
            if (h.Length == 1)
            {
                h = "0" + h;
            }
            return h;
        }

        private string Int2Color(int iColor)
        {
            // The packed value is read as ARGB and the alpha byte is dropped. For example,
            // 16744448 (0xFF8000) gives "#FF8000".
            Color cl = Color.FromArgb(iColor);
            return string.Format("#{0}{1}{2}",
                toHex(cl.R), toHex(cl.G), toHex(cl.B));
        }

        public void initQQVipListVm()
        {
            JiaoYouImpl.instance().EventArgsPush += (s, e) =>
            {
                try
                {
                    // Only presenter rooms whose _iLiveSourceType is 10 take part. Each call adds
                    // another handler to EventArgsPush.
                    if (lPid <= 0 || _iLiveSourceType != 10)
                    {
                        return;
                    }
                    // A push is applied only with management rights and only for the anchor or a
                    // seated user. Anything else, including notices for another lPid, is ignored.
                    if (e.lUri == (long)TafUri.kQQListNotice && bHasMgrAction)
                    {
                        if (anchorVM.bIsAnchor ||
                            eSeatState == MeetingSeatState.kInSeat)
                        {
                            // The payload is decoded as a QQListNotice. A decoding failure is
                            // swallowed by the empty catch.
                            JceInputStream iis = new JceInputStream(e.vData.ToArray());
                            ZENTERIX.QQListNotice o = new ZENTERIX.QQListNotice();
                            o.ReadFrom(iis);
                            if (o.lPid != lPid)
                            {
                                return;
                            }
                            _updateData(o.vQQs);
                        }
                    }
                }
                catch { }
            };
        }

        private void _updateData(List<ZENTERIX.QQEnterNotice> vQQs)
        {
            // The collection is bound to the UI, so every change is marshalled to the dispatcher
            // thread. Exceptions inside are swallowed.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    // Surplus rows are hidden rather than removed, so the collection never shrinks
                    // and existing bound items are reused.
                    for (int i = vQQs.Count; i < vQQVipList.Count; ++i)
                    {
                        (vQQVipList.ElementAt(i)).bVisable = false;
                    }
                    for (int i = 0; i < vQQs.Count; ++i)
                    {
                        // A new item is appended only when index i has no row yet. Otherwise the
                        // row at i is overwritten in place.
                        if (i + 1 > vQQVipList.Count)
                        {
                            vQQVipList.Add(new QQVipItemInfo()
                            {
                                bVisable = true,
                                sSnickName = (vQQs[i].sNickName) + " ",
                                iNickNameColor = Int2Color(vQQs[i].iNickNameColor),
                                sNotice = (vQQs[i].sNotice),
                                iNoticeColor = Int2Color(vQQs[i].iNoticeColor)
                            });
                        }
                        else
                        {
                            (vQQVipList.ElementAt(i)).bVisable = true;
                            (vQQVipList.ElementAt(i)).sSnickName = vQQs[i].sNickName + " ";
                            (vQQVipList.ElementAt(i)).iNickNameColor = Int2Color(vQQs[i].iNickNameColor);
                            (vQQVipList.ElementAt(i)).sNotice = vQQs[i].sNotice;
                            (vQQVipList.ElementAt(i)).iNoticeColor = Int2Color(vQQs[i].iNoticeColor);
                        }
                    }
                    // The count reflects the pushed list, not the number of rows kept in the
                    // collection.
                    iListCount = vQQs.Count;
                    // Once the collection holds more than 100 rows, the title is no longer
                    // updated, although iListCount still is.
                    if (vQQVipList.Count > 100)
                    {
                        return;
                    }
                    // Counts above 100 show as "99+". A count of exactly 100 shows "100".
                    sQQVipWinTittle = string.Format("手Q用户在线 ({0})",
                        vQQs.Count > 100 ? "99+" : vQQs.Count.ToString());
                }
                catch { }
            });
        }

        /// <summary>
        /// 请求手Q在线的通知
        /// </summary>
        public void reqQQVipList()
        {
            // The request is sent with management rights or while seated. When the response is
            // null, the list is left as it was and the failure is logged with the code.
            if (bHasMgrAction ||
                eSeatState == MeetingSeatState.kInSeat)
            {
                ZENTERIX.QQListReq req = new ZENTERIX.QQListReq();
                req.lPid = lPid;
                TafReq pReq = new TafReq();
                pReq.Pack = WupHelper.MakeupPacket(req, "wupui", "getQQList");
                // The lPid at send time travels with the request. The callback itself reads the
                // current lPid.
                pReq.TempObj = lPid;
                pReq.act3 = (UniPacket obj2, object param,int code) =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.QQListRsp>(obj2);
                    if (rsp == null)
                    {
                        Impl.PostMessage(new TafLog(string.Format("获取QQVIP列表错误，lPid={0}, iCode={1}", lPid, code), true));
                        return;
                    }
                    _updateData(rsp.vQQs);
                };
                NetImpl.Impl.NetRequest(pReq);
            }
        }

        public void resetQQVipListVm()
        {
            // Runs on the UI thread because the collection and the window are UI-bound.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    // The window may not exist yet, so Hide is skipped when it is null.
                    QQVipWnd?.Hide();

                    if (vQQVipList.Count > 0)
                    {
                        vQQVipList.Clear();

                        // The list has just been cleared, so this always yields "手Q用户在线 (0)".
                        sQQVipWinTittle = string.Format("手Q用户在线 ({0})",
                            vQQVipList.Count > 100 ? "99+" : vQQVipList.Count.ToString());
                    }
                }
                catch { }
            });
        }

        public bool bShowPresenterLevel
        {
            get
            {
                return _bShowPresenterLevel;
            }
            set
            {
                Set("bShowPresenterLevel", ref _bShowPresenterLevel, value);
            }
        }
        
        public int iPresenterLevel
        {
            get
            {
                return _iPresenterLevel;
            }
            set
            {
                Set("iPresenterLevel", ref _iPresenterLevel, value);
            }
        }

        public int iPresenterNextLevel
        {
            get
            {
                return _iPresenterNextLevel;
            }
            set
            {
                Set("iPresenterNextLevel", ref _iPresenterNextLevel, value);
            }
        }

        public bool bPresenterMedalLightUp
        {
            get
            {
                return _bPresenterMedalLightUp;
            }
            set
            {
                Set("bPresenterMedalLightUp", ref _bPresenterMedalLightUp, value);
            }
        }
        public bool bPresenterLevelMax
        {
            get
            {
                return _bPresenterLevelMax;
            }
            set
            {
                Set("bPresenterLevelMax", ref _bPresenterLevelMax, value);
            }
        }
        public long lPresenterLevelUpLeftExp
        {
            get
            {
                return _lPresenterLevelUpLeftExp;
            }
            set
            {
                Set("lPresenterLevelUpLeftExp", ref _lPresenterLevelUpLeftExp, value);
            }
        }
        public int  iPresenterLevelUpProgressValue
        {
            get
            {
                return _iPresenterLevelUpProgressValue;
            }
            set
            {
                Set("iPresenterLevelUpProgressValue", ref _iPresenterLevelUpProgressValue, value);
            }
        }
        public int  iPresenterGrowRank
        {
            get
            {
                return _iPresenterGrowRank;
            }
            set
            {
                Set("iPresenterGrowRank", ref _iPresenterGrowRank, value);
            }
        }
        public long lPresenterWeekIncExp
        {
            get
            {
                return _lPresenterWeekIncExp;
            }
            set
            {
                Set("lPresenterWeekIncExp", ref _lPresenterWeekIncExp, value);
            }
        }
        
        public long  lPresenterWeekLightUpLeftExp
        {
            get
            {
                return _lPresenterWeekLightUpLeftExp;
            }
            set
            {
                Set("lPresenterWeekLightUpLeftExp", ref _lPresenterWeekLightUpLeftExp, value);
            }
        }

        public void RequestPresenterLevelInfo(long reqlPid,bool bHideLogoOnFail)
        {
            var req = new ZENTERIX.PresenterLevelProgressReq();
            req.tId = CenterInfo.Instance().UserId(false);
            req.lPid = reqlPid;
            var tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "presenterui", "getPresenterLevelProgress");
            tafReq.act += obj =>
            {
                try
                {
                    // On success the retry counter is reset, so a later failure gets three fresh
                    // retries.
                    var rsp = WupHelper.PacketToResp<ZENTERIX.PresenterLevelProgressRsp>(obj);
                    if (rsp != null)
                    {
                        iPresenterLevel = rsp.tLevelBase.iLevel;
                        bPresenterMedalLightUp = rsp.iLightUp == 1;
                        bPresenterLevelMax = rsp.iLevelMax == 1;

                        iPresenterGrowRank = rsp.tGrowInfo.iRank;
                        lPresenterWeekIncExp = rsp.tGrowInfo.lWeeklyIncExp;
                        // Remaining weekly exp for the light-up. It can go negative once the
                        // weekly increase passes lWeeklyExp.
                        lPresenterWeekLightUpLeftExp = rsp.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;
                        if (!bPresenterLevelMax)
                        {
                            lPresenterLevelUpLeftExp = rsp.lNextLevelExp - rsp.tLevelBase.lExp;
                            long currMaxLevelExp = rsp.lNextLevelExp - rsp.lCurrLevelExp;
                            // A zero or negative span would divide by zero or give a meaningless
                            // value, so progress falls back to 0.
                            if (currMaxLevelExp > 0)
                            {
                                // Integer percentage of the current level already earned. For
                                // example, with lCurrLevelExp 1000, lNextLevelExp 2000 and lExp
                                // 1250, the remaining exp is 750, 750*100/1000 = 75, and the
                                // progress is 25.
                                iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / currMaxLevelExp));
                            }
                            else
                            {
                                iPresenterLevelUpProgressValue = 0;
                            }
                          
                            // The next level is always shown as the current level plus one.
                            iPresenterNextLevel = iPresenterLevel + 1;
                        }
                        else
                        {
                            // At max level the bar is shown full, and iPresenterNextLevel and
                            // lPresenterLevelUpLeftExp keep their previous values.
                            iPresenterLevelUpProgressValue = 100;
                        }

                        bShowPresenterLevel = true;
                        _iPresenterLevelTryCount = 0;
                    
                    }
                    else
                    {
                        // The post-increment allows three retries (counts 0, 1, 2), so at most
                        // four requests in all. The counter is reset only on success, so once it
                        // reaches 3, later failures never retry until a request succeeds.
                        if(_iPresenterLevelTryCount++ < 3) //重新请求3次
                        {
                            // The retry asks for the current lPid field, not reqlPid, so a retry
                            // can target a different presenter if lPid changed meanwhile.
                            RequestPresenterLevelInfo(lPid, bHideLogoOnFail);
                        }
                        else
                        {
                            TafLog log = new TafLog(string.Format("GetPresenterLevelInfo fail! pid={0}", lPid), false);
                            Impl.PostMessage(log);
                            // The level badge is hidden only after retries are used up, and only
                            // when the caller asks for it.
                            if (bHideLogoOnFail)
                                bShowPresenterLevel = false;
                        }                   
                    }
                }
                catch(Exception e)
                {
                    Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            };
            NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// A null pack is ignored. Unlike RequestPresenterLevelInfo, this path does not touch the
        /// retry counter.
        /// </summary>
        private void HandlePresenterLevelNotice(ZENTERIX.PresenterLevelNotice pack)
        {
            if (pack == null)
            { return; }

            try
            {

                // Notices for another presenter are dropped, so a stale notice after switching
                // rooms cannot overwrite this room's level.
                if (pack.tLevelBase.lPid != lPid)
                { return; }

                iPresenterLevel = pack.tLevelBase.iLevel;

                bPresenterMedalLightUp = pack.iLightUp == 1;
                bPresenterLevelMax = pack.iLevelMax == 1;
                iPresenterGrowRank = pack.tGrowInfo.iRank;
                lPresenterWeekIncExp = pack.tGrowInfo.lWeeklyIncExp;

                // Unlike the request path, the weekly light-up remainder is recomputed only while
                // the medal is unlit. Once it is lit, the last value is kept.
                if (!bPresenterMedalLightUp)
                {
                    lPresenterWeekLightUpLeftExp = pack.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;
                }


                if (!bPresenterLevelMax)
                {
                    lPresenterLevelUpLeftExp = pack.lNextLevelExp - pack.tLevelBase.lExp;
                    long currMaxLevelExp = pack.lNextLevelExp - pack.lCurrLevelExp;
                    if (currMaxLevelExp > 0)
                    {
                        iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / currMaxLevelExp));
                    }
                    else
                    {
                        iPresenterLevelUpProgressValue = 0;
                    }
                    
                    iPresenterNextLevel = iPresenterLevel + 1;
                }
                else
                {
                    iPresenterLevelUpProgressValue = 100;
                }

                bShowPresenterLevel = true;
            }
            catch(Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        public string sAnnouncement 
        {
            get
            {
                return _sAnnouncement;
            }
            set
            {
                Set("sAnnouncement", ref _sAnnouncement, value);
            }
        }
        public string sLiveAnnouncement
        {
            get
            {
                return _sLiveAnnouncement;
            }
            set
            {
                Set("sLiveAnnouncement", ref _sLiveAnnouncement, value);
            }
        }
        public string sLiveDesc 
        {
            get
            {
                return _sLiveDesc;
            }
            set
            {
                Set("sLiveDesc", ref _sLiveDesc, value);
            }
        }
        public string sRoomId 
        {
            get
            {
                return _sRoomId;
            }
            set
            {
                Set("sRoomId", ref _sRoomId, value);
            }
        }


        public string sPresenterNick 
        {
            get
            {
                return _sPresenterNick;
            }
            set
            {
                Set("sPresenterNick", ref _sPresenterNick, value);
            }
        }
        public long iFireCount
        {
            get
            {
                return _iFireCount;
            }
            set
            {
                Set("iFireCount", ref _iFireCount, value);
            }
        }
        public long iRenQiCount
        {
            get
            {
                return _iRenQiCount;
            }
            set
            {
                Set("iRenQiCount", ref _iRenQiCount, value);
            }
        }
        public int iAddedSharedCount
        {
            get
            {
                return _iAddedSharedCount;
            }
            set
            {
                Set("iAddedSharedCount", ref _iAddedSharedCount, value);
            }
        }

        public int iAddedSubscribeCount
        {
            get
            {
                return _iAddedSubscribeCount;
            }
            set
            {
                Set("iAddedSubscribeCount", ref _iAddedSubscribeCount, value);
            }
        }

        private bool _bHasVideo;
        public bool bHasStartVideo = false;
        private int _iRequestLivingInfoTryCount;

        /// <summary>
        /// 判断AnchorWndHandle是否可用
        /// </summary>
        public bool IsAnchorWndHandleIsOk()
        {
            if (AnchorWndHandle != IntPtr.Zero)
                return true;
            return false;
        }

        ZENTERIX.BeginLiveNotice _beginLiveNotice = new ZENTERIX.BeginLiveNotice();
        private int _iDefaultLiveBitRate = -1;
        /// <summary>
        /// 获取观众人数
        /// </summary>
        private void getWatcherViewerCount()
        {
            try
            {
                var infoReq = new ZENTERIX.LiveAttendeeByChannelReq();
                infoReq.tId = CenterInfo.Instance().UserId(false);
                infoReq.lChannelId = lTid;
                infoReq.lSubChannelId = lSid;
                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(infoReq, "liveui", "getLiveAttendeeByChannelId");
                tafReq.act = obj =>
                {
                    // A null response leaves the previous audience count unchanged. The try/catch
                    // covers only building and sending; it does not cover this callback.
                    var infoRsp = WupHelper.PacketToResp<ZENTERIX.LiveAttendeeByChannelRsp>(obj);
                    if (infoRsp == null)
                    {
                        return;
                    }
                    iRenQiCount = infoRsp.iAttendeeCount;
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 获取已订阅用户数
        /// </summary>
        private void getSubscribeCount()
        {
            try
            {
                var req = new ZENTERIX.SubscribedCountReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.tTo = new ZENTERIX.Activity();
                req.tTo.iType = (int)ZENTERIX.EActivityType.kActivityTypeUid;
                // Subscriptions are counted by the presenter uid sent as a string key.
                req.tTo.sKey = lPid.ToString();
                var tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getSubscribedCount");
                tafReq.act = obj =>
                {
                    // A null response leaves the previous subscriber count unchanged.
                    var infoRsp = WupHelper.PacketToResp<ZENTERIX.SubscribedCountResp>(obj);
                    if (infoRsp == null)
                    {
                        return;
                    }
                    this.iAddedSubscribeCount = infoRsp.iCount;
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        private System.Timers.Timer _timeToUpdateAntiCodeTimer = null;
        private bool bIsReqLivingInfo;
        private long _lReqLivingLastTm;

        private int _iOrderTickTime = 10;
        private OrderState _iOrderState = OrderState.kBeforeOrder;
        private int _iOrderUserCount = 0;
        private float _iOrderPriceCount = 0;
        private long _iMeOnSeatTime = 0;

        private bool _bHasApplyListMgr;
        private bool _bShowApplyList;
        private bool _bBoosSeatHasUser = false;

        private bool bAcReceptionCtrlShow = false;
        public MeetingSeatInfo lCurrentHoverUser = null;

        private ReceptionResultWnd _receptionResultWnd;
        public long lCurrentUserId;
        public long lSessionId;
        /// <summary>
        /// 是否为主播自己
        /// </summary>
        private bool _bCurrentUserIsPresenterUid = false;
        /// <summary>
        /// 是否使用设备直播、助手直播、录屏直播
        /// </summary>
        private bool _bIsCurrentDeviceLiving = false;

        /// <summary>
        /// 显示/隐藏 遮罩
        /// </summary>
        private bool _bToastVisible;
        /// <summary>
        /// 申请列表显示/隐藏 遮罩
        /// </summary>
        private bool _bApplyListToastVisible;

        /// <summary>
        /// 是否回声消除
        /// </summary>
        private bool _bAEC;

        /// <summary>
        /// 是否降噪
        /// </summary>
        private bool _bDenoise;
        /// <summary>
        /// 麦序增强
        /// </summary>
        private bool _bMicEnhance;
        private bool _bPresentSpeaking;
        private bool _bPresentIsFemale;
        private bool _bPresenterHasSkill;

        #region 御坐上的BOSS动画帧
        private int _iImgBossFrameAnimIndex = 0;
        #endregion 御坐上的BOSS动画帧
        #region 御坐上的BOSS相关属性
        private long _iLastNoticeSession;
        #endregion 御坐上的BOSS相关属性

        private System.Timers.Timer applySeatHeartBeatTimer;
        //心跳
        private Timer inseatHeartBeatTimer;

        Timer toastShowTimer = new Timer();
        Timer toastApplyListShowTimer = new Timer();
        public Timer speakingAnimTimer;
        private int iSpeakingImgIndex;
        
        private VideoStream.PLAY_LINE_TYPE iVideoPlayLineType = VideoStream.PLAY_LINE_TYPE.UNKONW;

        private bool bAcOrderCtrlShow = false;
        private bool _bInit = false;
        /// <summary>
        /// 麦序最大的数量
        /// </summary>
        public const uint MAX_SEAT_COUNT = 10;
        /// <summary>
        /// 麦序最小的数量
        /// </summary>
        public const uint MIN_MAX_SEAT_COUNT = 8;
        /// <summary>
        /// 进入房间标记
        /// </summary>
        private bool bEntryRoom = false;

        private RelayCommand _ClearCharmCmd;
        private RelayCommand _ToAllMasterLeaveSeatCmd;
        private RelayCommand _UserMaixuCmd;
        private RadioToPayGuradWnd _RadioToPayGuradWnd;

        private RelayCommand<ZENTERIX.MFApplySeatType> _ApplyUserMeetingSeatCmd;
        private RelayCommand _CancelApplyMeetingSeatCmd;
        private RelayCommand _LeaveMeetingSeatCmd;
        private RelayCommand _OpenMikeCmd;
        private RelayCommand _CloseMikeCmd;
        private RelayCommand _VioceCmd;

        private RelayCommand<object> _AgreeMeetingSeatCommand;

        private RelayCommand<object> _RejectMeetingSeatCommand;

        private RelayCommand<object> _MeetingSeatSubScribeCommand;

        private RelayCommand<object> _PlaceOrderCommand;

        private RelayCommand<object> _MeetingSeatDelSubScribeCommand;

        private bool bPrintMsg = false;

        private bool _bShowFireIcon =false;
        private bool _bHasPKPrivilege =false;

        private long _lTeamAScore;
        private long _lTeamBScore;

        private ZENTERIX.LiveMeetingSyncNotice _meetNotice;        
        private System.Threading.Thread _thread;
        private long _lastUpdateVideoTime;
        private long _lastUpdateAudioTime;
        MeetingSeatApplyListWindow _applyListWindow;
        private ObservableCollection<MeetingSeatInfo> _vMeetSeats;
        private JIAOYOU_ROOM_TYPE _iJiaoyouRoomType;
        private bool _bIsSupportTestVoice;
        private ZENTERIX.MFSeatType _iMySeatType;
        private int _iApplyListCount;
        private bool _iEnableModeChangeBtn;
        private bool _bHasMgrAction = false;
        #region 银战
        private bool _bPresentHasAccompanyPrivilege = false;
        private ZENTERIX.EGuardStateType _iGuardStateInRadio = ZENTERIX.EGuardStateType.EGT_NOGUARD;
        #endregion

        private int _iJukeBoxApplySeatPrivilege = (int)ZENTERIX.MFApplySeatType.MFSEAT_APPLYNORMAL;
        private int _iAtApplyListPos = 0;
        private ZENTERIX.MFApplySeatType _iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFSEAT_APPLYNORMAL;
        private ZENTERIX.MFApplySeatType _iAtApplyListType = ZENTERIX.MFApplySeatType.MFSEAT_DEFAULT;
        private TeamMode _iTeamMode;
        /// <summary>
        /// 是否在跨房PK中
        /// </summary>
        private bool _bIsStrideAcrossRoomPkIng;
        /// <summary>
        /// PK时长列表
        /// </summary>
        private ObservableCollection<PKTimeItem> _vPKTimeSetting;
        /// <summary>
        /// PK时间添加按钮是否可见
        /// </summary>
        private bool _bShowAddPKTimeBtn;
        #region 跨房PK相关属性
        long lPKTotalSecond;
        long lShowPKResultTotalSecond;
        long lServerPKEndTime;
        DateTime dtStartPKTime;
        DateTime dtShowPKResultStartTime;
        #endregion 跨房PK相关属性
        #region PK开始动画图片序号
        private int iPKStartAnimImgIndex = 1;
        #endregion PK开始动画图片序号
        #region 跨房PK相关消息
        private long lPKSessionId = 0;

        #endregion 跨房PK相关消息
        #region 跨房PK相关定时器
        Timer pkingCountdownTimer;
        Timer pkShowResultTimer;
        Timer pkStartAnimTimer;
        #endregion 跨房PK相关定时器
        /// <summary>
        /// 发起PK消息
        /// </summary>
        private RelayCommand _StartPKCmd;

        private StartPKWindow mStartPKWnd = null;
        /// <summary>
        /// 取消PK消息
        /// </summary>
        private RelayCommand _StopPKCmd;
        /// <summary>
        /// 增加PK时间消息
        /// </summary>
        private RelayCommand _AddPKTimeCmd;
    #region 易主跨房相关属性
        ZENTERIX.LiveMeetingSyncNotice tTransferLive;

        Timer _reqRspTimerOut;
        Timer _toTransRoomActionTimer;
        public long lNeedAcceptTransMeetingUid;
        public long lOriginalPresenterUid;
        ///<summary>
        ///进入易主跨房流程时监听 sessionid用来确认是哪次易主跨房，防止重复接受消息 做 进入 或 退出房间
        /// 进入房间成功后继续监听 易主跨房的通知 此时若收到异常通知，return 后的流程也 return ，
        ///否则提示房间已关闭 
        /// </summary>
        public long lCurrentSessionId = 0;
        //当前显示的弹窗的sessionid号
        public long lShowMsgAcceptTransRoomSessionId = 1;

        private int iTranRoomAcceptState = 0;
        private int iTranRoomAcceptResult = 0;
        private bool bIsYYRunning = false;
        //标记当前是否在易主跨房的状态 与 bHasFinishTransRoom 是反相 的
        public bool bIsTransRoomNow = false;
        #endregion 易主跨房相关属性
        private int _tryCheckEnginerState;

        #region yy硬解
        private bool bHasGetLivingRsp = false;
        #endregion yy硬解
        #region 易主跨房异常相关属性
        ZENTERIX.TransferLiveRoomState transState;

        #endregion 易主跨房异常相关属性
    }
}
