/*
 * Holds one shared, process-wide record of the signed-in user, the current room and page state,
 * and a small in-process callback bus keyed by LocalCenterDefine. Login code fills the Func and
 * Action hooks and reports changes through OnCallLoginState, which sets or clears the token and
 * uid kept in the private userId. UserId() later hands that object out and fetches a new one-time
 * token when asked, or once five minutes have passed. Navigation helpers such as SwitchRoom and
 * CommLives post requests through LocalCommImpl, then record the chosen game id and name. Register
 * stores callbacks that PostMessage runs on a new thread, and that SendMessage runs on the
 * caller's thread.
 */
using Zenterix.MessageBus;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using System.Reflection;

using Wup;
using MsgBus.Login;
using MsgBus.LocalCenter;

using System.Windows;

namespace MsgBus
{
    public partial class CenterInfo
    {
        public enum NobleStatus
        {
            ISNOT_NOBLE = 1,     // 非贵族
            IS_NOBLE = 2,        // 贵族
            LESS_DAY_NOBLE = 3,  // 贵族过期（只有abroad.nobleStatus才用到这个）
            PROTECT_NOBLE = 4    // 贵族保护(只有abroad.nobleStatus才用到这个)
        }

        /// <summary>
        /// Created once when the type is first used; the constructor is private, so every caller
        /// shares this one instance.
        /// </summary>
        private static CenterInfo _instance = new CenterInfo();

        public static CenterInfo Instance()
        {
            return _instance;
        }

        #region 用户信息相关
        /// <summary>
        /// Private because callers get it through UserId(), which updates the token on this same
        /// object before returning it.
        /// </summary>
        private ZENTERIX.UserId userId { get; set; }
        public string sLoginUserNick { get; set; }
        public string sAvatarUrl { get; set; }
        public string sUserSign { get; set; }
        public string sNobleName { get; set; }
        public int iNobleState { get; set; }
        public double cWndDip { get; set; }

        public MsgBus.LocalComm.CommActivity.ActivityType CurActivity { get; set; }
        public MsgBus.LocalComm.CommActivity.ActivityType LastActivity { get; set; }

        public bool bFilterVideoEffect { get; set; }
        public bool bFilterVideoTV { get; set; }

        public int iWatchRoomPlayerIndex = -1;
        public int iUpdatePropBannerWaitNum { get; set; }
        public string sCurGameName { get; set; }
        public string sCurrentAnchorVersion { get; set; }

        private CenterInfo()
        {
            sLoginUserNick = "";
            sAvatarUrl = "";
            sNobleName = "";
            sUserSign = "";
            // The status is kept as a plain int, so the enum value 1 is stored here and not the
            // enum itself.
            iNobleState = (int) NobleStatus.ISNOT_NOBLE;

            CurActivity = MsgBus.LocalComm.CommActivity.ActivityType.kActivityGoPageLive;
            LastActivity = MsgBus.LocalComm.CommActivity.ActivityType.kActivityGoPageLive;

            bFilterVideoEffect = true;
            bFilterVideoTV = true;

            // Field initializers such as _sAppVersion and dictActions run before this constructor
            // body, so the GetAppVersion call below already sees _sAppVersion set to "".
            userId = new ZENTERIX.UserId();
            cWndDip = 1.0;
            //获取版本号
            string version = GetAppVersion();
            userId.sZenteRixUA = string.Format("pc_exe&{0}&official", version);

            // These room fields belong to the room region but start out here, so they are never
            // null.
            sRoomPassword = "";
            iWatchRoomPlayerIndex = -1;
            sPlayerServerCfg = "";

            iUpdatePropBannerWaitNum = 100;
            sCurGameName = "";
            sCurrentAnchorVersion = "";
        }

        public SubscribeAction ActUpdateSubscribe { get; set; }
        public Action<ZENTERIX.MessageNotice> ActInsertMySelfMsg { get; set; }

        /// <summary>
        /// Supplies the token for UserId and OnCallLoginState. If it is unset or returns null, the
        /// stored token is left as it was.
        /// </summary>
        public Func<OTPInfo> FuncGetOTP { get; set; }
        public Func<string> FuncGetWebtoken { get; set; }
        public Func<string, string> FuncWebtokenUri { get; set; }
        public Func<string> FuncGetUserName { get; set; }

        public Action<long, bool> ActLoginState { get; set; }
        /// <summary>
        /// Set before bLogined in OnCallLoginState. During a logout callback this is already false
        /// while bLogined is still true.
        /// </summary>
        public bool bLoginStateBeforeAction { get; set; }
        public bool bLogined { get; set; }

        public long lAnonymousLoginUid { get; set; }
        public long lCurrentUid { get; set; }
        public int iGender { get; set; }
        public int iUserLevel { get; set; }
        public long lUserExp { get; set; }
        public long lYYId { get; set; }
        public int iNobleLevel { get; set; }


        /// <summary>
        /// DateTime.Now.Ticks of the last token fetch. The value 0 means never fetched or cleared,
        /// which makes the next logged-in UserId() call fetch at once, because the gap is then
        /// huge.
        /// </summary>
        long lLastFreshTokenTick = 0;

        /// <summary>
        /// Three cases: bFresh while logged in always fetches a new OTP; logged in without bFresh
        /// fetches only when the last fetch is at least 300 seconds old; logged out clears token,
        /// token type and timer. Any exception is swallowed and the object is returned as it
        /// stands.
        /// </summary>
        public ZENTERIX.UserId UserId(bool bFresh = false)
        {
            try
            {
                if (bFresh == true && bLogined)
                {
                    OTPInfo otp = FuncGetOTP?.Invoke();
                    if (otp != null)
                    {
                        userId.sToken = otp.sToken;
                        userId.iTokenType = otp.iTokenType;
                    }
                    lLastFreshTokenTick = DateTime.Now.Ticks;
                }
                else if (bLogined)
                {
                    long lCurTicks = DateTime.Now.Ticks;
                    // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds. For
                    // example, 3,100,000,000 ticks is 310 s, which meets the 300 s limit and
                    // fetches, while 240 s does not.
                    long tickSecond = (lCurTicks - lLastFreshTokenTick) / 10000000;
                    if (tickSecond >= 5 * 60)
                    {
                        OTPInfo otp = FuncGetOTP?.Invoke();
                        if (otp != null)
                        {
                            userId.sToken = otp.sToken;
                            userId.iTokenType = otp.iTokenType;
                        }
                        lLastFreshTokenTick = DateTime.Now.Ticks;
                    }
                }
                else if (bLogined == false)
                {
                    userId.sToken = "";
                    userId.iTokenType = 0;
                    lLastFreshTokenTick = 0;
                }
            }
            catch
            {
            }

            return userId;
        }

        /// <summary>
        /// A login marks the user logged in, fetches the token and stores the uid before
        /// ActLoginState runs, so handlers can already call UserId(). A logout runs the handlers
        /// first, while token and uid are still set, then clears them.
        /// </summary>
        public void OnCallLoginState(long uid, bool bLogin)
        {
            try
            {
                bLoginStateBeforeAction = bLogin;
                if (bLogin)
                {
                    bLogined = bLogin;

                    OTPInfo otp = FuncGetOTP?.Invoke();
                    if (otp != null)
                    {
                        userId.sToken = otp.sToken;
                        userId.iTokenType = otp.iTokenType;
                    }

                    userId.lUid = uid;
                    lCurrentUid = uid;

                    ActLoginState?.Invoke(uid, bLogin);
                }
                else
                {
                    // The finally makes the clearing happen even when a logout handler throws. The
                    // outer catch then swallows that exception.
                    try
                    {
                        ActLoginState?.Invoke(uid, bLogin);
                    }
                    finally
                    {
                        userId.sToken = "";
                        userId.iTokenType = 0;
                        userId.lUid = 0;
                        bLogined = bLogin;

                        lCurrentUid = 0;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The request is serialized to bytes, and the handlers registered for kShowLoginWnd
        /// receive the List&lt;byte&gt; as their object, on a separate thread.
        /// </summary>
        public void ShowLoginWnd()
        {
            try
            {
                ShowLoginWnd req = new ShowLoginWnd();
                PostMessage(LocalCenterDefine.kShowLoginWnd, Wup.WupHelper.RespToBytes(req).ToList<byte>());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when no hook is set, because of the null-conditional call. It returns ""
        /// only when the hook throws.
        /// </summary>
        public string GetWebtoken()
        {
            try
            {
                return FuncGetWebtoken?.Invoke();
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// With no hook set the result is null, not sBaseUri. The base URI comes back unchanged
        /// only when the hook throws.
        /// </summary>
        public string GetWebtokenUri(string sBaseUri)
        {
            try
            {
                return FuncWebtokenUri?.Invoke(sBaseUri);
            }
            catch
            {
            }

            return sBaseUri;
        }

        public string GetUserName()
        {
            try
            {
                return FuncGetUserName?.Invoke();
            }
            catch
            {
            }
            return "";
        }
        #endregion 用户信息相关


        //房间相关数据
        #region 房间相关数据
        public object LivingInfoRsp { get; set; }
        public System.Windows.Window toolWindow { get; set; }

        public bool bMinVideoMode { get; set; }
        public bool bRoomFullScreen { get; set; }

        public bool bIsLowResolutionScreen { get; set; }
        public long lRoomPid { get; set; }
        public long lRoomTid { get; set; }
        public long lRoomSid { get; set; }
        public int iRoomGameID { get; set; }
        public string sRoomGameName { get; set; }
        public string sLiveDesc { get; set; }
        public long lRoomID { get; set; }
        public bool bRoomLiving { get; set; }
        public long lRoomLiveId { get; set; }
        public int iRoomSourceType { get; set; }
        public string sRoomPresenterNick { get; set; }
        public string sRoomPresenterAvatar { get; set; }
        public bool bRoomFreezed { get; set; }
        public int iRoomFreezedStatus { get; set; }

        public bool bFilterChatNoble { get; set; }
        public bool bFilterChatGift { get; set; }
        public bool bFilterChatTV { get; set; }
        public bool bFilterChatGiftEffect { get; set; }

        public string sPlayerServerCfg { get; set; }
        public bool bIsPresenter { get; set; }

        public bool bOperationShutdown { get; set; }
        public Action<string, string, bool> AddHeartBeatKeyAction { get; set; }

        public bool bPKPanelEnable { get; set; }
        public bool bEnableJiaoYouPKAddTime { get; set; }

        public string sRoomPassword { get; set; }
        public void SwitchRoom(long pid, long tid, long sid, string password = "")
        {
            try
            {
                //抛出消息，要求切换到房间
                LocalCommImpl.Instance().PostMessage(LocalCommDefine.kHideActivityPanel, null);


                // The activity panel is hidden first, through a separate post. Each post starts
                // its own dispatch thread in LocalCommImpl.
                LocalComm.SwitchRoom req = new LocalComm.SwitchRoom()
                {
                    lPid = pid,
                    lTid = tid,
                    lSid = sid,
                    sPassword = password,
                };

                LocalCommImpl.Instance().PostMessage(
                    LocalCommDefine.kSwitchRoom,
                    req);

                //输出日志
                var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("CenterInfo:SwitchRoom:pid={0}, tid={1}, sid={2}", pid, tid, sid), false);
                // The log line carries pid, tid and sid but not the password.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {

            }
        }

        public int iCurLiveGameId { get; set; }
        public Action ActUpateLiveGameId { get; set; }

        /// <summary>
        /// The activity and lives requests go out as one pack, so a single thread hands them to
        /// handlers in that order. The game id and name are stored on the caller's thread right
        /// after posting, so they may change before the handlers have run.
        /// </summary>
        public void CommLives(int gameid, string gamename)
        {
            try
            {
                LocalComm.CommActivity activity = new LocalComm.CommActivity()
                {
                    iActivityType = LocalComm.CommActivity.ActivityType.kActivityGoPageLive,
                };

                LocalComm.CommLives req = new LocalComm.CommLives()
                {
                    iGameId = gameid,
                    GameName = gamename,
                };

                LocalCommImpl.Instance().PostMessage(
                    new KeyValuePair<LocalCommDefine, object>(LocalCommDefine.kCommActivity, activity),
                    new KeyValuePair<LocalCommDefine, object>(LocalCommDefine.kCommLives, req)
                    );

                // ActUpateLiveGameId listeners read iCurLiveGameId and sCurGameName, which is why
                // both are set before the call.
                iCurLiveGameId = gameid;
                sCurGameName = gamename;
                ActUpateLiveGameId?.Invoke();
            }
            catch
            {
            }

        }

        public void CommClass(string classname)
        {
            try
            {
                LocalComm.CommActivity activity = new LocalComm.CommActivity()
                {
                    iActivityType = LocalComm.CommActivity.ActivityType.kActivityGoPageClass,
                };

                LocalComm.CommClass req = new LocalComm.CommClass()
                {
                    sClassName = classname,
                };

                LocalCommImpl.Instance().PostMessage(
                    new KeyValuePair<LocalCommDefine, object>(LocalCommDefine.kCommActivity, activity),
                    new KeyValuePair<LocalCommDefine, object>(LocalCommDefine.kCommClass, req)
                    );

                // CommClass sets -100, CommMatch sets -101 and CommHomePage sets -102, so
                // listeners can tell these pages apart from a real game id.
                iCurLiveGameId = -100;
                sCurGameName = "全部分类";
                ActUpateLiveGameId?.Invoke();
            }
            catch
            {
            }

        }

        public void CommMatch()
        {
            try
            {
                LocalComm.CommActivity req = new LocalComm.CommActivity()
                {
                    iActivityType = LocalComm.CommActivity.ActivityType.kActivityGoPageMatch,
                };

                LocalCommImpl.Instance().PostMessage(LocalCommDefine.kCommActivity, req);
                iCurLiveGameId = -101;
                sCurGameName = "全部赛事";
                ActUpateLiveGameId?.Invoke();
            }
            catch
            {
            }
        }

        public void CommHomePage()
        {
            try
            {
                LocalComm.CommActivity req = new LocalComm.CommActivity()
                {
                    iActivityType = LocalComm.CommActivity.ActivityType.kActivityGoPageHome,
                };

                LocalCommImpl.Instance().PostMessage(LocalCommDefine.kCommActivity, req);
                // Unlike the other page helpers, this one leaves sCurGameName as it was.
                iCurLiveGameId = -102;
                ActUpateLiveGameId?.Invoke();
            }
            catch
            {
            }
        }


        public bool bAnchorWork { get; set; }
        public bool bAnchorStartLive { get; set; }
        public bool bAnchorEngineOk { get; set; }
        public Action<bool> ActAnchorChanged { get; set; }

        /// <summary>
        /// Does nothing when no heartbeat hook is set. Any exception thrown by the hook is
        /// swallowed.
        /// </summary>
        public void AddReportHeatBeatKey(string sKey, string sValue, bool bInsert)
        {
            try
            {
                if (AddHeartBeatKeyAction != null)
                {
                    AddHeartBeatKeyAction(sKey, sValue, bInsert);
                }
            }
            catch
            {
            }
        }

        string _sAppVersion = "";
        /// <summary>
        /// The version is cached after the first success. If reading it throws, for example because
        /// GetEntryAssembly returns null, "" is returned and the next call tries again.
        /// </summary>
        public string GetAppVersion()
        {
            try
            {
                if (string.IsNullOrEmpty(_sAppVersion))
                {
                    _sAppVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                }
            }
            catch
            {
            }

            return _sAppVersion;
        }
        #endregion 房间相关数据


        //用户活动相关
        #region 用户活动相关


        Dictionary<LocalCenterDefine, List<Action<object>>>
            dictActions = new Dictionary<LocalCenterDefine, List<Action<object>>>();

        /// <summary>
        /// Guards dictActions for Register and PostMessage, so a registration waits while posted
        /// handlers are running.
        /// </summary>
        ReaderWriterLockSlim dictLock = new ReaderWriterLockSlim();

        /// <summary>
        /// If the write lock is not gained within 1000 ms, the callback is dropped and a failure
        /// log is posted. Registering the same callback twice stores it twice, so it runs twice per
        /// message.
        /// </summary>
        public void Register(LocalCenterDefine eType, Action<object> actCall)
        {
            try
            {
                if (dictLock.TryEnterWriteLock(1000))
                {
                    try
                    {
                        if (dictActions.ContainsKey(eType))
                        {
                            dictActions[eType].Add(actCall);
                        }
                        else
                        {
                            dictActions[eType] = new List<Action<object>>();
                            dictActions[eType].Add(actCall);
                        }
                    }
                    catch (Exception)
                    {
                        var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("CenterInfo Register Inter Exception, type={0}", eType), true);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                    }
                    finally
                    {
                        dictLock.ExitWriteLock();
                    }
                }
                else
                {
                    var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("CenterInfo Register Failed, type={0}", eType), true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                }
            }
            catch (Exception)
            {
                var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("CenterInfo Register Exception, type={0}", eType), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }


        /// <summary>
        /// Returns at once; a new thread runs the handlers. If the read lock is not gained within
        /// 500 ms, no handler runs and nothing is logged.
        /// </summary>
        public void PostMessage(LocalCenterDefine eType, object obj)
        {
            Thread tPost = new Thread(() =>
            {
                try
                {
                    if (dictLock.TryEnterReadLock(500))
                    {
                        try
                        {
                            if (dictActions.ContainsKey(eType))
                            {
                                // The read lock is held for the whole loop. If one handler throws,
                                // the handlers after it do not run for this message.
                                foreach (var actFunc in dictActions[eType])
                                {
                                    actFunc?.Invoke(obj);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            dictLock.ExitReadLock();
                        }
                    }
                }
                catch
                {

                }
            });
            tPost.Start();

        }

        /// <summary>
        /// Runs the handlers on the caller's thread, without dictLock, and passes the byte list as
        /// the object argument. An exception in one handler skips the rest.
        /// </summary>
        public void SendMessage(LocalCenterDefine eType, List<byte> vData)
        {
            try
            {
                if (dictActions.ContainsKey(eType))
                {
                    foreach (var actFunc in dictActions[eType])
                    {
                        actFunc?.Invoke(vData);
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        public Action actBeforeAppForceUpdate { get; set; }
        public Action actShowUpdateWnd { get; set; }
        #endregion 用户活动相关


    }

}
