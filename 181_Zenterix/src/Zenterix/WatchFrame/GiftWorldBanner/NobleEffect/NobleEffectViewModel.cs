/*
 * Singleton that turns noble push notices into queued visual effects and feeds them to
 * NobleEffectLayout. It learns the current room from TafRegister messages and the video-effect
 * filter from both an initial request and later notices. Push events with uri 1001 are decoded
 * into a NobleNotice, checked against the room and the local user, converted into a
 * NobleEffectModel, queued, and followed by an Update posted to the layout on the UI thread. The
 * layout pulls models back through GetOneNobleEffectModel and asks for show time, frames and
 * background per level; the images are loaded from pack resources on first use and cached per
 * level. Leaving the room or turning the filter on empties the queue and stops the current effect.
 */
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.MessageBus.Login;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using GalaSoft.MvvmLight.Threading;
using Wup.Jce;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GiftWorldBanner.NobleEffect
{
    internal class NobleEffectViewModel
    {
        /// <summary>
        /// Assigned lazily by Instance; later calls return the same object.
        /// </summary>
        public static NobleEffectViewModel _instance;

        /// <summary>
        /// Set by the NobleEffectLayout constructor; until then UpdateNobleEffectLayout does
        /// nothing and notices only accumulate in the queue.
        /// </summary>
        public NobleEffectLayout effectLayut { get; set; }

        /// <summary>
        /// When true, uri 1001 pushes are ignored; turning it on also clears pending effects.
        /// </summary>
        private bool FilterVideoEffect { get; set; }

        /// <summary>
        /// Pending effects in play order; adds, removals and clears lock on this list, and the
        /// local user's effects are inserted at the front.
        /// </summary>
        private List<NobleEffectModel> vWaitNobleEffect = new List<NobleEffectModel>();

        /// <summary>
        /// Keys 1 to 6 match the level range that AddNobleEffectModel accepts; the stroke colour of
        /// the entry becomes the effect's text outline.
        /// </summary>
        private Dictionary<int, NobleEffectDef> NobleNameDef = new Dictionary<int, NobleEffectDef>()
        {
            //1 剑士	rgb(172,98,71)
            //2 骑士	rgb(25,141,48)
            //3 领主	rgb(42,126,210)
            //4 公爵	rgb(210,63,66)
            //5 君王	rgb(129,47,193)
            //6 帝皇	rgb(255,120,0)
            { 1, new NobleEffectDef(){NobleName="剑士",StokeFore=new SolidColorBrush(Color.FromRgb(172,98,71))} },
            { 2, new NobleEffectDef(){NobleName="骑士",StokeFore=new SolidColorBrush(Color.FromRgb(25,141,48))} },
            { 3, new NobleEffectDef(){NobleName="领主",StokeFore=new SolidColorBrush(Color.FromRgb(42,126,210))} },
            { 4, new NobleEffectDef(){NobleName="公爵",StokeFore=new SolidColorBrush(Color.FromRgb(210,63,66))} },
            { 5, new NobleEffectDef(){NobleName="君王",StokeFore=new SolidColorBrush(Color.FromRgb(129,47,193))} },
            { 6, new NobleEffectDef(){NobleName="帝皇",StokeFore=new SolidColorBrush(Color.FromRgb(255,120,0))} }
        };

        /// <summary>
        /// Per-level list of 10 frame images, created on first request and filled lazily per level.
        /// </summary>
        private Dictionary<int, List<BitmapImage>> vNobleEffectLogoImages;

        /// <summary>
        /// Per-level background image, cached the same way as the frames.
        /// </summary>
        private Dictionary<int, BitmapImage> vNobleEffectBkImages;

        /// <summary>
        /// Read when the instance is created; LoginArgs.lUid identifies the local user for renewal
        /// filtering and queue priority.
        /// </summary>
        private LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;

        /// <summary>
        /// Whether a viewer registration for a room is active; pushes are processed only while it
        /// is true.
        /// </summary>
        private bool bInRoom = false;

        /// <summary>
        /// Room ids from the last successful viewer registration, compared with each notice's lTid
        /// and lSid; reset to 0 on leave or failure.
        /// </summary>
        private long tid = 0;

        private long sid = 0;

        /// <summary>
        /// The handlers are registered first, then the current filter setting is requested; until
        /// the reply arrives FilterVideoEffect is false, so effects are allowed.
        /// </summary>
        private NobleEffectViewModel()
        {
            InitAction();
            UpdateFilterOption();
        }

        public static NobleEffectViewModel Instance()
        {
            return _instance ?? (_instance = new NobleEffectViewModel());
        }

        private void InitAction()
        {
            // An anchor registration only marks the view as not in a room; it keeps tid, sid and
            // the queue as they are.
            Impl.Register(typeof(TafRegister), obj =>
            {
                TafRegister register = obj as TafRegister;
                if (register == null)
                {
                    return;
                }

                if (register.bAnchor)
                {
                    //主播登录，忽略
                    bInRoom = false;
                }
                else
                {
                    if (register.bRegister)
                    {
                        //登录直播间
                        bInRoom = true;
                        tid = register.lTid;
                        sid = register.lSid;
                    }
                    else
                    {
                        //退出或者失败
                        bInRoom = false;
                        tid = 0;
                        sid = 0;
                        //清数据
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            CleanData();
                        });

                    }
                }

            });
            // Only turning the filter on clears data; turning it off simply lets the next notices
            // through.
            Impl.Register(typeof(FilterOptionNotice), obj =>
            {
                try
                {
                    FilterOptionNotice fon = obj as FilterOptionNotice;
                    if (fon != null)
                    {
                        FilterVideoEffect = fon.FilterVideoEffect;
                        if (FilterVideoEffect)
                        {
                            //清空数据
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                CleanData();
                            });
                        }
                    }
                }
                catch (Exception)
                {
               
                }
            });
            // Handles every push; anything that arrives outside a room or with another uri is
            // ignored.
            Zenterix.MessageBus.NetImpl.Impl.EventArgsPush += (s, e) =>
            {
                try
                {
                    //只有在房间的时候，才处理
                    if (!bInRoom)
                    {
                        return;
                    }

                    if (e.lUri == 1001)
                    {
                        //贵族通知
                        if (FilterVideoEffect)
                        {
                            return;
                        }
                        // The payload is copied into an array for the Jce stream, and a decode
                        // failure is swallowed by the surrounding catch.
                        JceInputStream jis = new JceInputStream(e.vData.ToArray());
                        ZENTERIX.NobleNotice nn = new ZENTERIX.NobleNotice();
                        nn.ReadFrom(jis);
                        AddNobleEffectModel(nn);
                    }
                }
                catch (Exception)
                {

                }
            };
        }

        /// <summary>
        /// Sends an asynchronous request whose callback stores the filter flag; a null or
        /// unexpected reply leaves the flag unchanged.
        /// </summary>
        private void UpdateFilterOption()
        {
            try
            {
                FilterOptionReq req = new FilterOptionReq();
                req.act += obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        FilterOptionRsp foptRsp = obj as FilterOptionRsp;
                        if (foptRsp == null)
                        {
                            return;
                        }

                        FilterVideoEffect = foptRsp.FilterVideoEffect;
                    }
                    catch (Exception)
                    {

                    }                                       
                };
                Impl.SendMessage(req);
            }
            catch (Exception)
            {
               
            }
        }

        /// <summary>
        /// Filters a notice and queues one effect. Levels outside 1 to 6 are dropped. An opening
        /// (iOpenFlag 1) must carry the current tid and sid. A renewal (iOpenFlag 2) at level 3 or
        /// below is shown only when it belongs to the local user, and at level 4 or above only when
        /// it is in the current room. For example, a level 2 renewal by another viewer is dropped,
        /// while the same renewal by the local user is queued at the front. Any other flag passes
        /// these checks but returns when the text is built.
        /// </summary>
        public void AddNobleEffectModel(ZENTERIX.NobleNotice pack)
        {
            try
            {
                if (pack == null || pack.tNobleInfo == null || pack.tNobleInfo.iLevel < 1 || pack.tNobleInfo.iLevel > 6)
                {
                    return;
                }

                if (pack.tNobleInfo.iOpenFlag == 1)
                {
                    //开通
                    if (pack.tNobleInfo.lTid != tid || pack.tNobleInfo.lSid != sid)
                    {
                        return;
                    }
                }
                else if (pack.tNobleInfo.iOpenFlag == 2)
                {
                    //续费
                    if (pack.tNobleInfo.iLevel <= 3)
                    {
                        if (loginProxy == null || loginProxy.LoginArgs == null || pack.tNobleInfo.lUid != loginProxy.LoginArgs.lUid)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (pack.tNobleInfo.lTid != tid || pack.tNobleInfo.lSid != sid)
                        {
                            return;
                        }
                    }
                }

                NobleEffectModel nEffect = new NobleEffectModel();
                nEffect.NobleLevel = pack.tNobleInfo.iLevel;
                nEffect.UserNick = pack.tNobleInfo.sNickName;

                if (pack.tNobleInfo.iOpenFlag == 1)
                {
                    nEffect.NobleText = string.Format("荣升{0}", pack.tNobleInfo.sName);
                }
                else if (pack.tNobleInfo.iOpenFlag == 2)
                {
                    // For example, a renewal with iMonths 3 produces the level name followed by
                    // "x3".
                    nEffect.NobleText = string.Format("续费{0}x{1}", pack.tNobleInfo.sName, pack.tNobleInfo.iMonths);
                }
                else
                {
                    return;
                }

                if (NobleNameDef!=null && NobleNameDef.ContainsKey(nEffect.NobleLevel))
                {
                    // Without an entry for the level, the stroke keeps the model's default black.
                    nEffect.TextStroke = NobleNameDef[nEffect.NobleLevel].StokeFore;
                }

                // The uid is passed separately because NobleEffectModel has no uid, and the queue
                // position depends on it.
                PutModelToWaitCache(pack.tNobleInfo.lUid, nEffect);

                UpdateNobleEffectLayout();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// The local user's effect goes to index 0 so it plays next; others are appended. Two of
        /// the user's own effects queued while busy play newest first: with queue [A] and own
        /// effects B then C, the result is [C, B, A].
        /// </summary>
        private void PutModelToWaitCache(long modelUid, NobleEffectModel model)
        {
            try
            {
                bool isMine = false;
                if (loginProxy != null && loginProxy.LoginArgs != null && loginProxy.LoginArgs.lUid == modelUid)
                {
                    isMine = true;
                }

                lock (vWaitNobleEffect)
                {
                    if (isMine)
                    {
                        vWaitNobleEffect.Insert(0, model);
                    }
                    else
                    {
                        vWaitNobleEffect.Add(model);
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Only posts Update to the UI thread; if an effect is already playing, Update returns and
        /// the new item waits for Completed.
        /// </summary>
        private void UpdateNobleEffectLayout()
        {
            try
            {
                if (effectLayut != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                effectLayut.Update();
                            }
                            catch (Exception)
                            {

                            }
                        });
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Removes and returns the head of the queue; it returns null when the queue is empty or an
        /// exception is caught.
        /// </summary>
        public NobleEffectModel GetOneNobleEffectModel()
        {
            try
            {
                if (vWaitNobleEffect == null || vWaitNobleEffect.Count == 0)
                {
                    return null;
                }
                lock (vWaitNobleEffect)
                {
                    NobleEffectModel model = vWaitNobleEffect.ElementAt(0);
                    vWaitNobleEffect.RemoveAt(0);
                    return model;
                }
            }
            catch (Exception)
            {
                
            }
            return null;
        }

        /// <summary>
        /// Total play time in seconds: 3.5 for levels 3 and below, 5.0 for higher levels, which
        /// NobleEffectLayout uses as the RepeatBehavior duration.
        /// </summary>
        public double GetNobleEffectShowTime(int nobleLevel)
        {
            try
            {
                if (nobleLevel <= 3)
                {
                    return 3.5;
                }
                else
                {
                    return 5.0;
                }
            }
            catch (Exception)
            {
                
            }
            return 3.5;
        }

        /// <summary>
        /// Returns the cached list for the level or loads 0.png to 9.png from its resource folder;
        /// for level 3 that is ".../lingzhu/0.png" through ".../lingzhu/9.png". Levels outside 1 to
        /// 6, or a failed load, give null, and the failure is logged.
        /// </summary>
        public List<BitmapImage> GetNobleEffectLogoImageFrames(int nobleLevel)
        {
            try
            {
                if (nobleLevel < 1 || nobleLevel > 6)
                {
                    return null;
                }

                if (vNobleEffectLogoImages != null && vNobleEffectLogoImages.ContainsKey(nobleLevel))
                {
                    return vNobleEffectLogoImages[nobleLevel];
                }

                string dirPath = GetNobleEffectPathByNobleLevel(nobleLevel);
                if (string.IsNullOrEmpty(dirPath))
                {
                    return null;
                }

                if (vNobleEffectLogoImages == null)
                {
                    vNobleEffectLogoImages = new Dictionary<int, List<BitmapImage>>();
                }

                //读取图片，把图片加入队列
                List<BitmapImage> bkImages = new List<BitmapImage>();
                for (var index = 0; index <= 9; index++)
                {
                    string imgPath = string.Format("{0}/{1}.png", dirPath, index);
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    // OnLoad makes the image decode fully during EndInit, so a missing resource
                    // throws here and reaches the catch instead of failing later.
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.UriSource = new Uri(imgPath);
                    img.EndInit();
                    bkImages.Add(img);
                }

                // Dictionary.Add throws on a duplicate key, so the list is stored only if the
                // level is still absent.
                if (!vNobleEffectLogoImages.ContainsKey(nobleLevel))
                {
                    vNobleEffectLogoImages.Add(nobleLevel, bkImages);
                }

                return bkImages;
            }
            catch (Exception exception)
            {
                TafLog log = new TafLog(exception.ToString(),true);
                Impl.PostMessage(log);
            }
            return null;
        }

        /// <summary>
        /// Same lookup and caching pattern as the frames, but for the single bk.png in the level's
        /// folder.
        /// </summary>
        public BitmapImage GetNobleEffectBkImageFrames(int nobleLevel)
        {
            try
            {
                if (nobleLevel < 1 || nobleLevel > 6)
                {
                    return null;
                }

                if (vNobleEffectBkImages != null && vNobleEffectBkImages.ContainsKey(nobleLevel))
                {
                    return vNobleEffectBkImages[nobleLevel];
                }

                string dirPath = GetNobleEffectPathByNobleLevel(nobleLevel);
                if (string.IsNullOrEmpty(dirPath))
                {
                    return null;
                }

                if (vNobleEffectBkImages == null)
                {
                    vNobleEffectBkImages = new Dictionary<int, BitmapImage>();
                }

                string imgPath = string.Format("{0}/bk.png", dirPath);
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.CacheOption = BitmapCacheOption.OnLoad;
                img.UriSource = new Uri(imgPath);
                img.EndInit();

                if (!vNobleEffectBkImages.ContainsKey(nobleLevel))
                {
                    vNobleEffectBkImages.Add(nobleLevel, img);
                }

                return img;

            }
            catch (Exception exception)
            {
                TafLog log = new TafLog(exception.ToString(), true);
                Impl.PostMessage(log);
            }
            return null;
        }

        /// <summary>
        /// Maps levels 1 to 6 to their resource folders; any other level yields an empty string,
        /// which both image loaders treat as not found.
        /// </summary>
        private string GetNobleEffectPathByNobleLevel(int nobleLevel)
        {
            try
            {
                if (nobleLevel == 1)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/NobleEffect/jianshi";
                }
                else if (nobleLevel == 2)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/NobleEffect/qishi";
                }
                else if (nobleLevel == 3)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/NobleEffect/lingzhu";
                }
                else if (nobleLevel == 4)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/NobleEffect/gongjue";
                }
                else if (nobleLevel == 5)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/NobleEffect/junwan";
                }
                else if (nobleLevel == 6)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/NobleEffect/dihuang";
                }
            }
            catch (Exception)
            {
                
            }


            return "";
        }

        /// <summary>
        /// Must run on the UI thread, since it calls CleanEffect on the layout; both callers
        /// dispatch it there. The queue is emptied first so that the layout's next Update finds
        /// nothing to play.
        /// </summary>
        private void CleanData()
        {
            try
            {
                lock (vWaitNobleEffect)
                {
                    vWaitNobleEffect.Clear();
                }

                if (effectLayut != null)
                {
                    effectLayut.CleanEffect();
                }
            }
            catch (Exception)
            {
                
            }
        }

    }
}
