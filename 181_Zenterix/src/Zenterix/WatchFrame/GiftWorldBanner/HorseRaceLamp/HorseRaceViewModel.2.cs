/*
 * Collects pushed network broadcasts for a room view and turns them into banner models for a
 * scrolling banner layout. Each recognised push is decoded into its notice type and converted into
 * a model, with colours taken from static per-level tables. The model goes into a shared locked
 * queue, and the layout in raceLayout is then asked to Update on the UI thread and takes entries
 * with GetOneHorseRaceData. Intake is gated by bInRoom (set from registration messages) and by
 * FilterVideoEffect (set from filter settings). Leaving the room or switching the filter on
 * empties the queue and clears the layout's effects. Animation frame images for noble and guard
 * entries are loaded lazily and cached, and plain text tickers get a measured display width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using Wup.Jce;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.Login;
using System.Windows.Media;
using System.Windows;
using Zenterix.Utility;
using ZENTERIX;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdSetting;


namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    /// Producer and consumer meet here: handlers and the public Add and Handle methods fill
    /// vWaitModel, and the layout assigned to raceLayout is prompted after each insert and removes
    /// items one at a time through GetOneHorseRaceData.
    /// </summary>
    internal class HorseRaceViewModel
    {
        /// <summary>
        /// Set by TafRegister messages, and every push handler drops messages while it is false, so
        /// nothing is queued until a registration arrives with bRegister set and bAnchor clear.
        /// </summary>
        private bool bInRoom = false;
        /// <summary>
        /// Backing field for Instance(), filled on its first call.
        /// </summary>
        public static HorseRaceViewModel _instance = null;
        /// <summary>
        /// When true, every push handler returns before decoding; its first value comes from the
        /// FilterOptionRsp requested in the constructor and later values from FilterOptionNotice.
        /// </summary>
        private bool FilterVideoEffect = false;
        /// <summary>
        /// Label and colours for noble "open" banners (iOpenFlag 1), keyed by noble level; the keys
        /// are 4, 5 and 6, which is exactly the range AddOpenOrRenewNobleModel accepts.
        /// </summary>
        private static Dictionary<int, NobleDef> NobleOpenDefDic = new Dictionary<int, NobleDef> {
            {4,new NobleDef{ NobleText="公爵",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xD7,0x7B)),
                                 PNickFore= new SolidColorBrush(Color.FromRgb(0xFA,0xB3,0xAA)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xFF,0xD8,0x7A))} },
            {5,new NobleDef{ NobleText="君王",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xFD,0xD7,0x7B)),
                                 PNickFore= new SolidColorBrush(Color.FromRgb(0xE9,0xB8,0xF3)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xFF,0xD8,0x7A))} },
            {6,new NobleDef{ NobleText="帝皇",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xFF,0xFF)),
                                 PNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xF8,0xBA)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xFF,0xFF,0xFF))} }
        };
        /// <summary>
        /// Same shape as NobleOpenDefDic but used for renewal banners (iOpenFlag 2), so the same
        /// level is drawn in different colours when renewed.
        /// </summary>
        private static Dictionary<int, NobleDef> NobleRenewDefDic = new Dictionary<int, NobleDef> {
            {4,new NobleDef{ NobleText="公爵",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xF8,0xB2,0xAD)),
                                 PNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xFF,0xFF)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xF8,0xB2,0xAD))} },
            {5,new NobleDef{ NobleText="君王",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xF5,0xC4,0xFF)),
                                 PNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xFF,0xFF)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xF5,0xC4,0xFF))} },
            {6,new NobleDef{ NobleText="帝皇",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xFD,0xD7,0x7B)),
                                 PNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xFF,0xFF)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xFF,0xD8,0x7A))} }
        };
        /// <summary>
        /// Colours for guard banners of level 12 and above; LowGuardDef covers every lower positive
        /// level.
        /// </summary>
        private static GuardDef HighGuardDef = new GuardDef
        {
            UserNickFore = new SolidColorBrush(Color.FromRgb(0xFD, 0xD7, 0x7B)),
            PNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF)),
            DurationFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xD8, 0x7A))
        };
        private static GuardDef LowGuardDef = new GuardDef
        {
            UserNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xAD, 0x70)),
            PNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF)),
            DurationFore = new SolidColorBrush(Color.FromRgb(0xFE, 0xAD, 0x71))
        };
        /// <summary>
        /// Per noble level (4 to 6): nick colour, mount name and mount-text colour for VIP entry
        /// banners; the mount name is inserted into the sentence built in AddVipEnterModel.
        /// </summary>
        private static Dictionary<int, NobleEnterDef> NobleEnterDefDic = new Dictionary<int, NobleEnterDef> {
            {4,new NobleEnterDef{ MountText="红岩雄狮",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xD5,0x7A)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xFF,0xB9,0xBA))} },
            {5,new NobleEnterDef{ MountText="独角灵兽",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xD5,0x7A)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xF6,0xC1,0xFF))} },
            {6,new NobleEnterDef{ MountText="焰世火龙",
                                 UserNickFore= new SolidColorBrush(Color.FromRgb(0xFF,0xEB,0xC0)),
                                 TagFore= new SolidColorBrush(Color.FromRgb(0xFF,0xFB,0xEA))} }
        };
        /// <summary>
        /// Lazily filled frame caches: the two dictionaries are keyed by noble level, the two lists
        /// hold the single guard-entry animation, and each is built on the first request and reused
        /// after that.
        /// </summary>
        private Dictionary<int, List<BitmapImage>> vNobleEnterBkImages = null;
        private Dictionary<int, List<BitmapImage>> vNobleEnterLogoImages = null;
        private List<BitmapImage> vGuardEnterBkImages = null;
        private List<BitmapImage> vGuardEnterLogoImages = null;
        /// <summary>
        /// Shared queue of pending banner models of mixed types (NobleModel, GuardModel,
        /// NobleEnterModel, GuardEnterModel, TreasureResultModel, TreasurePropertyModel,
        /// GeneralTextHorseRaceModel); insert, remove and clear all lock on this list.
        /// </summary>
        private List<object> vWaitModel = new List<object>();
        /// <summary>
        /// Read only in PutModelToWaitCache, to compare the logged-in uid with the uid tied to a
        /// model.
        /// </summary>
        private LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
        /// <summary>
        /// Nick colour for every guard entry banner, whatever the guard level.
        /// </summary>
        private SolidColorBrush GuardEnterNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xD5, 0x7A));
        /// <summary>
        /// Used only by MeasureGeneralTextHorseRaceShowWidth, together with font size 14, to
        /// measure ticker text.
        /// </summary>
        private Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
        /// <summary>
        /// Returns the shared instance, creating it on the first call, which also registers its
        /// message handlers and requests the filter setting.
        /// </summary>
        public static HorseRaceViewModel Instance()
        {
            return _instance ?? (_instance = new HorseRaceViewModel());
        }
        /// <summary>
        /// Consumer of the queue, assigned from outside; while it is null, models still queue up
        /// but no Update is posted, and CleanData only empties the queue.
        /// </summary>
        public HorseRaceLayout raceLayout { get; set; }

        public HorseRaceViewModel()
        {
            // Handlers are registered first, then the current filter setting is requested so
            // FilterVideoEffect does not stay at its default false.
            InitAction();
            UpdateFilterOption();
        }

        private void InitAction()
        {
            // Room state: an anchor registration sets bInRoom false without clearing anything; a
            // viewer registration sets it true; a message with neither flag is treated as leaving,
            // so bInRoom goes false and queue and effects are cleared.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(TafRegister), e =>
            {
                TafRegister reg = e as TafRegister;
                if (reg == null) return;
                if (reg.bAnchor) bInRoom = false;
                else if (reg.bRegister) bInRoom = true;
                else
                {
                    bInRoom = false;
                    // CleanData calls into raceLayout, so it is marshalled to the UI thread;
                    // CheckBeginInvokeOnUI runs it at once when already on that thread and posts
                    // it otherwise.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        CleanData();
                    });
                }
            });
            // Live filter changes: the new value is stored, switching to true also discards queued
            // banners and running effects, and switching to false only lets new messages through
            // again.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(FilterOptionNotice), e =>
            {
                try
                {
                    //屏蔽视频特效（公聊横幅公告不受影响）：
                    //造成的效果是不显示（开通、续费游侠、守护、VIP入场、跑道类登顶、普通通知类等跑道等广播）。（　守护，VIP入场也是视频特效哦）。

                    FilterOptionNotice data = e as FilterOptionNotice;
                    if ( data != null)
                    {
                        FilterVideoEffect = data.FilterVideoEffect;
                        if( FilterVideoEffect == true)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    CleanData();
                                });
                        }
                        
                    }
                }
                catch (Exception /*ex*/)
                {
                }
            });
            // Pushes arrive through two events: PushHandler takes the general broadcast URIs and
            // NobelHandler the VIP entry URI.
            Zenterix.MessageBus.NetImpl.Impl.EventArgsPush += new EventHandler<PushArgs>(PushHandler);
            Zenterix.MessageBus.NetImpl.Impl.EventArgsNobel += new EventHandler<PushArgs>(NobelHandler);
        } //end func InitAction

        private void UpdateFilterOption()
        {
            try
            {
                //设置信息获取
                FilterOptionReq filterOptionReq = new FilterOptionReq();
                // The response callback only stores the flag; unlike FilterOptionNotice it clears
                // nothing, even when it reports true.
                filterOptionReq.act += (FilterOptionRsp obj) =>
                {
                    try
                    {
                        FilterOptionRsp rsp = obj as FilterOptionRsp;
                        if (rsp != null)
                        {
                            FilterVideoEffect = rsp.FilterVideoEffect;
                        }
                    }
                    catch (Exception /*ex*/)
                    {
                    }
                };
                // The request goes out here, and the result arrives later through act, so
                // FilterVideoEffect stays false until that callback runs.
                Zenterix.MessageBus.CommImpl.Impl.SendMessage(filterOptionReq);
            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// Routes general pushes by lUri: each recognised URI is decoded from its bytes with
        /// JceInputStream into its notice type and passed to the matching Add or Handle method;
        /// other URIs are ignored, and exceptions from decoding or handling are swallowed.
        /// </summary>
        private void PushHandler(object s, PushArgs e)
        {
            try
            {
                // Checked before any URI, so nothing is decoded while outside a room.
                if (bInRoom == false) return;

                //收到公共公告
                if (e.lUri == 1001)
                {

                    //屏蔽视频特效（公聊横幅公告不受影响）：
                    //造成的效果是不显示（开通、续费游侠、守护、VIP入场、跑道类登顶、普通通知类等跑道等广播）。（　守护，VIP入场也是视频特效哦）。
                    if (FilterVideoEffect == true) return;

                    // ReadFrom fills the new notice from the stream, and the result is handed on
                    // synchronously on the thread that raised the event.
                    JceInputStream i = new JceInputStream(e.vData.ToArray());
                    NobleNotice notice = new NobleNotice();
                    notice.ReadFrom(i);

                    AddOpenOrRenewNobleModel(notice);

                }
                else if (e.lUri == 1020001)
                {
                    //屏蔽视频特效（公聊横幅公告不受影响）：
                    //造成的效果是不显示（开通、续费游侠、守护、VIP入场、跑道类登顶、普通通知类等跑道等广播）。（　守护，VIP入场也是视频特效哦）。
                    if (FilterVideoEffect == true) return;

                    JceInputStream i = new JceInputStream(e.vData.ToArray());
                    GuardianPresenterInfoNotice notice = new GuardianPresenterInfoNotice();
                    notice.ReadFrom(i);

                    AddOpenOrRenewGuardModel(notice);


                }
                else if (e.lUri == 6602)
                {
                    //屏蔽视频特效（公聊横幅公告不受影响）：
                    //造成的效果是不显示（开通、续费游侠、守护、VIP入场、跑道类登顶、普通通知类等跑道等广播）。（　守护，VIP入场也是视频特效哦）。
                    if (FilterVideoEffect == true) return;

                    JceInputStream i = new JceInputStream(e.vData.ToArray());
                    TreasureResultBroadcastPacket pack = new TreasureResultBroadcastPacket();
                    pack.ReadFrom(i);

                    AddTreasureResultModel(pack);


                }
                else if (e.lUri == 6507)
                {
                    //屏蔽视频特效（公聊横幅公告不受影响）：
                    //造成的效果是不显示（开通、续费游侠、守护、VIP入场、跑道类登顶、普通通知类等跑道等广播）。（　守护，VIP入场也是视频特效哦）。
                    if (FilterVideoEffect == true) return;

                    JceInputStream i = new JceInputStream(e.vData.ToArray());
                    SendItemNoticeGameBroadcastPacket pack = new SendItemNoticeGameBroadcastPacket();
                    pack.ReadFrom(i);
                    // Only one item type in this packet becomes a banner; the filtering happens
                    // inside HandleSecPackTypeItemGameTopNotify.
                    HandleSecPackTypeItemGameTopNotify(pack);
                }
                else if (e.lUri == 6290)
                {
                    //屏蔽视频特效（公聊横幅公告不受影响）：
                    //造成的效果是不显示（开通、续费游侠、守护、VIP入场、跑道类登顶、普通通知类等跑道等广播）。（　守护，VIP入场也是视频特效哦）。
                    if (FilterVideoEffect == true) return;

                    JceInputStream i = new JceInputStream(e.vData.ToArray());
                    NewsTicker node = new NewsTicker();
                    node.ReadFrom(i);
                    HandleGeneralTextHorseRaceNotify(node);
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// Separate event source handled only for lUri 6110 (VIP entry banners), gated by bInRoom
        /// and FilterVideoEffect in the same way as PushHandler.
        /// </summary>
        private void NobelHandler(object s, PushArgs e)
        {
            try
            {
                if (bInRoom == false) return;
                if (e.lUri == 6110)
                {
                    //屏蔽视频特效（公聊横幅公告不受影响）：
                    //造成的效果是不显示（开通、续费游侠、守护、VIP入场、跑道类登顶、普通通知类等跑道等广播）。（　守护，VIP入场也是视频特效哦）。
                    if (FilterVideoEffect == true) return;
                    JceInputStream i = new JceInputStream(e.vData.ToArray());
                    VipEnterBanner pack = new VipEnterBanner();
                    pack.ReadFrom(i);

                    AddVipEnterModel(pack);
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// Builds a noble banner for levels 4 to 6: iOpenFlag 1 gives DataType 0 with the plain
        /// sName, iOpenFlag 2 gives DataType 1 with name and months, and any other flag queues
        /// nothing. Being public, a direct call skips the bInRoom and filter checks done by the
        /// push handlers.
        /// </summary>
        public void AddOpenOrRenewNobleModel(NobleNotice pack)
        {
            try
            {
                // Levels 3 and below or above 6 return early, which matches the keys of both noble
                // colour tables, so the lookups below find an entry for every level that gets
                // through.
                if (pack == null || pack.tNobleInfo == null || pack.tNobleInfo.iLevel <= 3 || pack.tNobleInfo.iLevel > 6) return;
                NobleModel model = new NobleModel();
                if (pack.tNobleInfo.iOpenFlag == 1)
                {
                    model.DataType = 0;
                    model.NobleLevel = pack.tNobleInfo.iLevel;
                    model.UserNick = pack.tNobleInfo.sNickName;
                    model.PNick = pack.tNobleInfo.sPNickName;
                    model.NobleText = pack.tNobleInfo.sName;
                    if (NobleOpenDefDic != null && NobleOpenDefDic.ContainsKey(model.NobleLevel))
                    {
                        model.UserNickFore = NobleOpenDefDic[model.NobleLevel].UserNickFore;
                        model.PNickFore = NobleOpenDefDic[model.NobleLevel].PNickFore;
                        model.NobleTextFore = NobleOpenDefDic[model.NobleLevel].TagFore;
                    }
                }
                else if (pack.tNobleInfo.iOpenFlag == 2)
                {
                    model.DataType = 1;
                    model.NobleLevel = pack.tNobleInfo.iLevel;
                    model.UserNick = pack.tNobleInfo.sNickName;
                    model.PNick = pack.tNobleInfo.sPNickName;
                    // Example: sName "X" with iMonths 3 gives NobleText "X*3".
                    model.NobleText = string.Format("{0}*{1}", pack.tNobleInfo.sName, pack.tNobleInfo.iMonths);
                    if (NobleRenewDefDic != null && NobleRenewDefDic.ContainsKey(model.NobleLevel))
                    {
                        model.UserNickFore = NobleRenewDefDic[model.NobleLevel].UserNickFore;
                        model.PNickFore = NobleRenewDefDic[model.NobleLevel].PNickFore;
                        model.NobleTextFore = NobleRenewDefDic[model.NobleLevel].TagFore;
                    }
                }
                else return;

                // Queue position is decided by the buyer's uid, so the logged-in user's own
                // purchase is shown next.
                PutModelToWaitCache(pack.tNobleInfo.lUid, model);

                UpdateHorseRaceLayout();
            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// Guard banner: DataType 2 when iLastLevel is 0 or below, otherwise 3; level 12 and above
        /// takes HighGuardDef colours, lower positive levels LowGuardDef, and level 0 or below
        /// queues nothing.
        /// </summary>
        public void AddOpenOrRenewGuardModel(GuardianPresenterInfoNotice pack)
        {
            try
            {
                if (pack == null || pack.iLevel <= 0) return;
                GuardModel model = new GuardModel();
                model.DataType = pack.iLastLevel <= 0 ? 2 : 3;
                model.GuardLevel = pack.iLevel;
                // Integer division by 30 truncates: 90 days gives 3, 45 gives 1, and anything
                // under 30 gives 0.
                model.Duration = pack.iOpenDays / 30;
                model.UserNick = pack.sGuardianNick;
                model.PNick = pack.sNick;
                if (model.GuardLevel >= 12)
                {
                    if (HighGuardDef != null)
                    {
                        model.UserNickFore = HighGuardDef.UserNickFore;
                        model.PNickFore = HighGuardDef.PNickFore;
                        model.DurationFore = HighGuardDef.DurationFore;
                    }
                }
                else
                {
                    if (LowGuardDef != null)
                    {
                        model.UserNickFore = LowGuardDef.UserNickFore;
                        model.PNickFore = LowGuardDef.PNickFore;
                        model.DurationFore = LowGuardDef.DurationFore;
                    }
                }

                // Queue position follows the guardian's uid, not the presenter's.
                PutModelToWaitCache(pack.lGuardianUid, model);

                UpdateHorseRaceLayout();

            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// VIP entry: a noble entry at level 4 to 6 takes priority and, once queued, ends the
        /// method; only otherwise is a guard entry for level 12 or above built. Each branch also
        /// requires the embedded info's uid to equal pack.lUid.
        /// </summary>
        public void AddVipEnterModel(VipEnterBanner pack)
        {
            try
            {
                if (pack == null) return;
                bool bSave = false;
                //贵族VIP入场模型
                if (pack.tNobleInfo != null && pack.tNobleInfo.lUid == pack.lUid && pack.tNobleInfo.iNobleLevel > 3 && pack.tNobleInfo.iNobleLevel <=6)
                {
                    NobleEnterModel model = new NobleEnterModel();
                    model.NobleLevel = pack.tNobleInfo.iNobleLevel;
                    model.UserNick = pack.sNickName;

                    if (NobleEnterDefDic.ContainsKey(model.NobleLevel))
                    {
                        model.UserNickFore = NobleEnterDefDic[model.NobleLevel].UserNickFore;
                        // The mount name from NobleEnterDefDic is inserted into a fixed sentence
                        // template, while its colour comes from the same table entry.
                        model.MountText = string.Format("骑着{0}驾临直播间！", NobleEnterDefDic[model.NobleLevel].MountText);
                        model.MountTextFore = NobleEnterDefDic[model.NobleLevel].TagFore;
                    }
                    bSave = true;
                    PutModelToWaitCache(pack.lUid, model);
                    UpdateHorseRaceLayout();
                }

                // Stops a user who qualifies as both noble and high guard from producing two entry
                // banners.
                if (bSave == true) return;

                //贵族VIP守护入场模型
                if (pack.tGuardInfo != null && pack.tGuardInfo.lUid == pack.lUid && pack.tGuardInfo.iGuardLevel >= 12)
                {
                    GuardEnterModel model = new GuardEnterModel();
                    model.GuardLevel = pack.tGuardInfo.iGuardLevel;
                    model.UserNick = pack.sNickName;
                    // Guard entry banners take one fixed nick colour, unlike GuardModel banners,
                    // which choose colours by level.
                    model.UserNickFore = GuardEnterNickFore;

                    PutModelToWaitCache(pack.lUid, model);

                    UpdateHorseRaceLayout();
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// Entries tied to the logged-in uid go to the front, all others to the back, and
        /// GetOneHorseRaceData takes from the front. Example: [A, B] plus own model M becomes [M,
        /// A, B]; a second own model N gives [N, M, A, B], so own entries come out newest first.
        /// </summary>
        private void PutModelToWaitCache(long modelUid, object model)
        {
            try
            {
                bool bMyLiveRoom = false;
                // When login state is missing, every model counts as someone else's and is
                // appended.
                if (loginProxy != null && loginProxy.LoginArgs != null && loginProxy.LoginArgs.lUid == modelUid)
                    bMyLiveRoom = true;

                lock (vWaitModel)
                {
                    if (bMyLiveRoom == true)
                    {
                        vWaitModel.Insert(0, model);
                    }
                    else
                    {
                        vWaitModel.Add(model);
                    }
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// Prompts the layout to pull more work; Update is sent through CheckBeginInvokeOnUI so
        /// callers on any thread can use this, and exceptions inside Update are swallowed on the UI
        /// side.
        /// </summary>
        private void UpdateHorseRaceLayout()
        {
            try
            {
                if (raceLayout != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            raceLayout.Update();
                        }
                        catch (Exception /*ex*/)
                        {
                        }
                    });
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }

        /// <summary>
        /// Removes and returns the front model, or null when the queue is empty or on error; the
        /// returned object's runtime type tells the caller which kind of banner it is.
        /// </summary>
        public object GetOneHorseRaceData()
        {
            try
            {
                // An empty queue returns null without taking the lock.
                if (vWaitModel == null || vWaitModel.Count == 0) return null;
                lock (vWaitModel)
                {
                    // Reading and removing the front item happen under one lock, so two consumers
                    // cannot take the same model.
                    object model = vWaitModel.ElementAt<object>(0);
                    vWaitModel.RemoveAt(0);
                    return model;
                }
            }
            catch (Exception /*ex*/)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the 20 banner frames (0.png to 19.png in the level's banner folder), built and
        /// cached on first use. Levels 3 to 6 pass the range check, but level 3 has no resource
        /// path, so it returns null like out-of-range levels; load errors are logged through TafLog
        /// and also give null.
        /// </summary>
        public List<BitmapImage> GetNobleEnterBkImageFrames(int nobleLevel)
        {
            try
            {
                if (nobleLevel < 3 || nobleLevel > 6) return null;

                if (vNobleEnterBkImages != null && vNobleEnterBkImages.ContainsKey(nobleLevel))
                {
                    return vNobleEnterBkImages[nobleLevel];
                }

                string sPackUriPath = GetNobleEnterPathByNobleLevel(nobleLevel);
                if (string.IsNullOrEmpty(sPackUriPath)) return null;
                if (vNobleEnterBkImages == null)
                    vNobleEnterBkImages = new Dictionary<int, List<BitmapImage>>();

                List<BitmapImage> vBkImages = new List<BitmapImage>();
                // Example for level 5: frames are read from .../NobleEnter/junwang/banner/0.png
                // through 19.png.
                for (int i = 0; i <= 19; i++)
                {
                    string uriPath = string.Format("{0}/banner/{1}.png", sPackUriPath, i);
                    BitmapImage imgSrc = new BitmapImage();
                    imgSrc.BeginInit();
                    // OnLoad makes EndInit decode the whole image at once into memory, so the
                    // cached frames are fully loaded when returned.
                    imgSrc.CacheOption = BitmapCacheOption.OnLoad;
                    imgSrc.UriSource = new Uri(uriPath);
                    imgSrc.EndInit();
                    vBkImages.Add(imgSrc);
                }
                // Checked again before adding, because Dictionary.Add throws on a key that is
                // already present.
                if (!vNobleEnterBkImages.ContainsKey(nobleLevel))
                    vNobleEnterBkImages.Add(nobleLevel, vBkImages);
                return vBkImages;
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            return null;
        }

        /// <summary>
        /// Maps noble level 4, 5 or 6 to the pack URI folder of its entry animation; any other
        /// level gets an empty string, which both frame getters treat as "no resources" and answer
        /// with null.
        /// </summary>
        private string GetNobleEnterPathByNobleLevel(int nobleLevel)
        {
            try
            {
                if (nobleLevel == 4)
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/NobleEnter/gongjue";
                else if (nobleLevel == 5)
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/NobleEnter/junwang";
                else if (nobleLevel == 6)
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/NobleEnter/dihuang";
            }
            catch (Exception /*ex*/)
            {
            }
            return "";
        }

        /// <summary>
        /// Same scheme as GetNobleEnterBkImageFrames but for the 10 logo frames (logo/0.png to
        /// 9.png), cached in vNobleEnterLogoImages.
        /// </summary>
        public List<BitmapImage> GetNobleEnterLogoImageFrames(int nobleLevel)
        {
            try
            {
                if (nobleLevel < 3 || nobleLevel > 6) return null;

                if (vNobleEnterLogoImages != null && vNobleEnterLogoImages.ContainsKey(nobleLevel))
                {
                    return vNobleEnterLogoImages[nobleLevel];
                }

                string sPackUriPath = GetNobleEnterPathByNobleLevel(nobleLevel);
                if (string.IsNullOrEmpty(sPackUriPath)) return null;
                if (vNobleEnterLogoImages == null)
                    vNobleEnterLogoImages = new Dictionary<int, List<BitmapImage>>();

                List<BitmapImage> vLogImages = new List<BitmapImage>();
                for (int i = 0; i <= 9; i++)
                {
                    string uriPath = string.Format("{0}/logo/{1}.png", sPackUriPath, i);
                    BitmapImage imgSrc = new BitmapImage();
                    imgSrc.BeginInit();
                    imgSrc.CacheOption = BitmapCacheOption.OnLoad;
                    imgSrc.UriSource = new Uri(uriPath);
                    imgSrc.EndInit();
                    vLogImages.Add(imgSrc);
                }
                if (!vNobleEnterLogoImages.ContainsKey(nobleLevel))
                    vNobleEnterLogoImages.Add(nobleLevel, vLogImages);
                return vLogImages;
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            return null;
        }

        /// <summary>
        /// Returns the 10 guard-entry logo frames, loaded into vGuardEnterLogoImages on first use;
        /// an empty list counts as not yet loaded, so loading is tried again.
        /// </summary>
        public List<BitmapImage> GetGuardEnterLogoImageFrames()
        {
            try
            {
                if (vGuardEnterLogoImages != null && vGuardEnterLogoImages.Count > 0)
                {
                    return vGuardEnterLogoImages;
                }

                string sPackUriPath = "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/GuardEnter/logo";

                if (vGuardEnterLogoImages == null)
                    vGuardEnterLogoImages = new List<BitmapImage>();

                for (int i = 0; i <= 9; i++)
                {
                    string uriPath = string.Format("{0}/{1}.png", sPackUriPath, i);
                    BitmapImage imgSrc = new BitmapImage();
                    imgSrc.BeginInit();
                    imgSrc.CacheOption = BitmapCacheOption.OnLoad;
                    imgSrc.UriSource = new Uri(uriPath);
                    imgSrc.EndInit();
                    vGuardEnterLogoImages.Add(imgSrc);
                }
                return vGuardEnterLogoImages;
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            return null;
        }

        /// <summary>
        /// Same as GetGuardEnterLogoImageFrames but for the 14 banner frames 0.png to 13.png,
        /// cached in vGuardEnterBkImages.
        /// </summary>
        public List<BitmapImage> GetGuardEnterBkImageFrames()
        {
            try
            {
                if (vGuardEnterBkImages != null && vGuardEnterBkImages.Count > 0)
                {
                    return vGuardEnterBkImages;
                }

                string sPackUriPath = "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/GuardEnter/banner";

                if (vGuardEnterBkImages == null)
                    vGuardEnterBkImages = new List<BitmapImage>();

                for (int i = 0; i <= 13; i++)
                {
                    string uriPath = string.Format("{0}/{1}.png", sPackUriPath, i);
                    BitmapImage imgSrc = new BitmapImage();
                    imgSrc.BeginInit();
                    imgSrc.CacheOption = BitmapCacheOption.OnLoad;
                    imgSrc.UriSource = new Uri(uriPath);
                    imgSrc.EndInit();
                    vGuardEnterBkImages.Add(imgSrc);
                }
                return vGuardEnterBkImages;
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            return null;
        }

        /// <summary>
        /// Empties the queue under its lock, then tells the layout to drop its running effects;
        /// both callers post this to the UI thread.
        /// </summary>
        private void CleanData()
        {
            try
            {
                lock (vWaitModel)
                {
                    vWaitModel.Clear();
                }

                if (raceLayout != null)
                {
                    raceLayout.CleanEffect();
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }

        public void AddTreasureResultModel(TreasureResultBroadcastPacket pack)
        {
            try
            {

                // A broadcast with no award users is dropped.
                if (pack == null ||pack.vAwardUsers == null || pack.vAwardUsers.Count <= 0) return;
                TreasureResultModel model = new TreasureResultModel();
                string sNickNames = "";
                string sPrizeNames = "";
                // Names are joined with a full-width comma in award order, so users "a" and "b"
                // give "a，b"; prizes are joined the same way, so positions in both strings line
                // up.
                foreach (AwardUser awarduser in pack.vAwardUsers)
                {
                    if (sNickNames.Length > 0) sNickNames += "，";
                    sNickNames += awarduser.sUserNick;

                    if (sPrizeNames.Length > 0) sPrizeNames += "，";
                    sPrizeNames += awarduser.sPrizeName;
                }
                model.sUserNick = sNickNames;
                model.sPrizeName = sPrizeNames;
                // True only for two or more award users.
                model.bMoreThanOneAwardUsers = pack.vAwardUsers.Count > 1 ? true : false;
                model.sStarterNick = pack.sStarterNick;
                model.sTreasureName = pack.sTreasureName;

                // Queue position follows the starter's uid, not the winners'.
                PutModelToWaitCache(pack.lStarterUid, model);
                UpdateHorseRaceLayout();
            }
            catch
            {
            }
        }
        //道具消息 : 合集
        public void HandleSecPackTypeItemGameTopNotify(SendItemNoticeGameBroadcastPacket pack)
        {
            // Only packets whose iItemType equals ITEM_TYPE_ENTER_PRIZE_POOL become a
            // TreasurePropertyModel; every other item type is ignored.
            try
            {
                if (pack == null)
                    return;
                const int ITEM_TYPE_ENTER_PRIZE_POOL = 20269;
                if (pack.iItemType == ITEM_TYPE_ENTER_PRIZE_POOL)
                {
                    TreasurePropertyModel model = new TreasurePropertyModel();
                    model.sPresenterNick = pack.sPresenterNick;
                    model.sUserNick = pack.sSenderNick;
                    // Mapping to note: lSid takes the packet's lSubSid and lTid takes its lSid.
                    model.lPid = pack.lPresenterUid;
                    model.lSid = pack.lSubSid;
                    model.lTid = pack.lSid;
                    // Queue position follows the sender's uid.
                    PutModelToWaitCache(pack.lSenderUid, model);
                    UpdateHorseRaceLayout();
                }
            }
            catch { }
        }
        //普通文本跑马灯（公告）
        public void HandleGeneralTextHorseRaceNotify(NewsTicker pack)
        {
            // Keeps only items with non-empty content and queues one model holding them all, with
            // a width measured from their joined text; if no item has content, nothing is queued.
            // Uid 0 is passed, so the model goes to the back unless the logged-in uid is 0.
            try
            {
                if (pack == null || pack.vItem == null || pack.vItem.Count == 0)
                    return;
                GeneralTextHorseRaceModel model = new GeneralTextHorseRaceModel();
                string sText = "";
                foreach (NewsTickerItem item in pack.vItem)
                {
                    if (item.sContent.Length > 0)
                    {
                        model.itemList.Add(item);
                        sText += item.sContent;
                    }
                }
                if (model.itemList.Count > 0)
                {
                    // Example: item contents "ab" and "cd" are measured together as "abcd".
                    model.ShowWidth =MeasureGeneralTextHorseRaceShowWidth(sText);
                    PutModelToWaitCache(0, model);
                    UpdateHorseRaceLayout();
                }
            }
            catch { }
        }
        /// <summary>
        /// Measures sText with _typeface at size 14, truncates the width in device-independent
        /// units and adds the fixed 2 and 40: a measured 100.6 gives 100 + 2 + 40 = 142. Returns -1
        /// if measuring throws.
        /// </summary>
        int MeasureGeneralTextHorseRaceShowWidth(string sText)
        {
            try
            {
                FormattedText text = new FormattedText(sText, System.Globalization.CultureInfo.CurrentUICulture, System.Windows.FlowDirection.LeftToRight, _typeface, 14, Brushes.White);
                return (int)text.Width + 2 + 40;
            }
            catch { }
            return -1;
        }
    } //end class HorseRaceViewModel
} //end namespace
