/*
 * Keeps the current room's pid and game id from each BeginLiving and loads two module plugins
 * whose elements are placed into containers of the registered ExtraEntry control. The first call
 * loads each plugin under its own lock and schedules element creation on the UI thread. The prop
 * plugin gets the BeginLiving as bus data on every call, while the boxes plugin gets it in its
 * init data first and as bus data afterward. ExtraEntryInst must be set before the UI callbacks
 * run. Four button commands prompt login when needed, otherwise post a ShowRecharge message
 * carrying the stored room ids.
 */
using System;
using System.Collections.Generic;
using VelreNex.WelriVo;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;

namespace Zenterix.WatchPage.Module.AExtra {
    public class ExtraEntryVM : ViewModelBase {
        /// <summary>
        /// Each plugin has a loaded instance, the element it created, and a lock that serializes
        /// loading and data forwarding for that plugin.
        /// </summary>
        private IModulePlugin m_propPlugin;
        private System.Windows.FrameworkElement m_propEntry;
        private readonly object _propLock = new object();

        private IModulePlugin m_extraBoxsPlugin;
        private System.Windows.FrameworkElement m_extraBoxsEntry;
        private object _extraBoxsLock = new object();
        MsgBusImpl m_bus = new MsgBusImpl();

        /// <summary>
        /// Lazy uses the public parameterless constructor and builds a single instance on first
        /// access to Instance, shared by the control and all callers.
        /// </summary>
        private static readonly Lazy<ExtraEntryVM> LazyVm = new Lazy<ExtraEntryVM>();

        internal static ExtraEntryVM Instance {
            get {
                return LazyVm.Value;
            }
        }

        public ExtraEntry ExtraEntryInst { get; set; }

        /// <summary>
        /// Read by the commands when they run, so a click always uses the ids from the latest
        /// SetExtraBeginLiving; both are 0 after a BeginLiving with bEnter false.
        /// </summary>
        public long lRoomPId { get; set; }
        public int iRoomGameId { get; set; }

        private string _guardDisCountUrl = "";

        public string GuardDisCountUrl {
            get { return _guardDisCountUrl; }
            set { Set(nameof(GuardDisCountUrl), ref _guardDisCountUrl, value); }
        }

        public ExtraEntryVM() {}

        public void InsertGuardDisCountInfo(string url) {
            GuardDisCountUrl = url;
        }

        /// <summary>
        /// Callers never see an exception from this method: failures are logged, and a failure in
        /// the prop section skips the boxes section for that call.
        /// </summary>
        public void SetExtraBeginLiving(VelreNex.WelriVo.BeginLiving beginLiving, Dictionary<string, string> mpExtraContext) {
            try {
                this.lRoomPId = beginLiving.bEnter ? (long)beginLiving.lPid : 0L;
                this.iRoomGameId = beginLiving.bEnter ? beginLiving.iGameId : 0;

                lock (_propLock) {
                    // The null check inside the lock loads the plugin once even under concurrent
                    // calls; if LoadPlugin returns null, the next call tries again.
                    if (null == m_propPlugin) {
                        m_propPlugin = PluginService.Instance.LoadPlugin(@"Zenterix.PropModule.dll");
                        // Element creation runs later on the UI thread, after the lock is
                        // released, because it inserts into a WPF panel's Children; the inner null
                        // check stops a repeat callback from creating a second element.
                        Helper.InvokeOnUIAsync(() => {
                            try {
                                if (null == m_propEntry) {
                                    Dictionary<string, object> initData = new Dictionary<string, object>();
                                    initData.Add("PropToolbar", "");
                                    // Needs ExtraEntryInst set by the control's constructor;
                                    // otherwise the exception is caught and logged below and no
                                    // element is made.
                                    m_propEntry = m_propPlugin?.CreateElement(ExtraEntryInst.propContainer.Children, initData);
                                }
                            } catch (Exception ex) {
                                LogHelper.LogError(ex.Message, 2);
                            }
                        });
                    }

                    // Runs on every call, including the first, keyed by the runtime type's full
                    // name such as VelreNex.WelriVo.BeginLiving.
                    Dictionary<string, Object> busData = new Dictionary<string, object>();
                    busData.Add(beginLiving.GetType().ToString(), beginLiving);
                    m_propPlugin?.SetBusData(busData);
                }
                lock (_extraBoxsLock) {
                    if (null == m_extraBoxsPlugin) {
                        this.lRoomPId = beginLiving.bEnter ? (long)beginLiving.lPid : 0L;
                        this.iRoomGameId = beginLiving.bEnter ? beginLiving.iGameId : 0;

                        m_extraBoxsPlugin = PluginService.Instance.LoadPlugin(@"Zenterix.ExtraBoxs.dll");
                        Helper.InvokeOnUIAsync(() => {
                            try {
                                if (null == m_extraBoxsEntry) {
                                    Dictionary<string, object> initData = new Dictionary<string, object>();
                                    initData.Add("TreasureBox", "");
                                    initData.Add("ShowTV", "");
                                    // The closure captures this call's beginLiving, so the element
                                    // is built from the data current when it was scheduled.
                                    initData.Add(beginLiving.GetType().ToString(), beginLiving);
                                    initData.Add("ShowAnchorRecommend", "");
                                    // Only the key's presence matters and its value is empty; a
                                    // null mpExtraContext counts as no flag.
                                    if (mpExtraContext?.ContainsKey("AutoOpenOnTV") ?? false) {
                                        initData.Add("AutoOpenOnTV", "");
                                    }
                                    m_extraBoxsEntry = m_extraBoxsPlugin?.CreateElement(ExtraEntryInst.ExtraBoxs.Children, initData);
                                }
                            } catch (Exception ex) {
                                LogHelper.LogError(ex.Message, 2);
                            }
                        });
                    } else {
                        // Once the plugin exists, later rooms are passed on as bus data instead of
                        // rebuilding the element.
                        Dictionary<string, Object> busData = new Dictionary<string, object>();
                        busData.Add(beginLiving.GetType().ToString(), beginLiving);
                        if (mpExtraContext?.ContainsKey("AutoOpenOnTV") ?? false) {
                            busData.Add("AutoOpenOnTV", "");
                        }
                        m_extraBoxsPlugin?.SetBusData(busData);
                    }
                }
            } catch (Exception ex) {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        private bool _bLogin;

        public bool bLogin {
            get { return _bLogin; }
            set { Set(nameof(bLogin), ref _bLogin, value); }
        }

        private DelegateCommand _rechargeCmd;

        public DelegateCommand RechargeCmd {
            get {
                // Built once and cached, so bindings keep getting the same command object.
                return _rechargeCmd ?? (_rechargeCmd = new DelegateCommand((object o) => {
                    try {
                        ZenterixReportHelper.CommonWelritoReport(@"click/recharge", "点击充值按钮", "直播间", "充值", null);
                        // When not logged in, only the login prompt opens and nothing is posted;
                        // the user must click again after logging in.
                        if (!FXService.Instance.bLogined) {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }

                        // The four commands differ mainly in iMode; recharge, noble and package
                        // also send iType 3 and the game id.
                        m_bus?.PostMsg(new ShowRecharge {
                            iMode = 1,
                            iType = 3,
                            lPid = lRoomPId,
                            iGameId = iRoomGameId
                        });
                    } catch (Exception ex) {
                        LogHelper.LogError(ex.Message, 2);
                    }
                }));
            }
        }

        private DelegateCommand _nobleCmd;

        public DelegateCommand NobleCmd {
            get {
                return _nobleCmd ?? (_nobleCmd = new DelegateCommand((object o) => {
                    try {
                        ZenterixReportHelper.CommonWelritoReport(@"click/noble", "点击贵族按钮", "直播间", "贵族", null);
                        if (!FXService.Instance.bLogined) {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }

                        m_bus?.PostMsg(new ShowRecharge {
                            iMode = 2,
                            iType = 3,
                            lPid = lRoomPId,
                            iGameId = iRoomGameId
                        });
                    } catch (Exception ex) {
                        LogHelper.LogError(ex.Message, 2);
                    }

                }));
            }
        }

        private DelegateCommand _packageCmd;

        public DelegateCommand PackageCmd {
            get {
                // Unlike the other commands, this one sends no click report before the login
                // check.
                return _packageCmd ?? (_packageCmd = new DelegateCommand((object o) => {
                    try {
                        if (!FXService.Instance.bLogined) {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }

                        m_bus?.PostMsg(new ShowRecharge {
                            iMode = 8,
                            iType = 3,
                            lPid = lRoomPId,
                            iGameId = iRoomGameId
                        });
                    } catch (Exception ex) {
                        LogHelper.LogError(ex.Message, 2);
                    }
                }));
            }
        }

        private DelegateCommand _guardCmd;

        public DelegateCommand GuardCmd {
            get {
                return _guardCmd ?? (_guardCmd = new DelegateCommand((object o) => {
                    try {
                        WelriTo.ReportEvent(@"Click/Audience/LiveRoom/GuardianAnchor", "");
                        if (!FXService.Instance.bLogined) {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }

                        // Only iMode and lPid are set here, so iType and iGameId stay at whatever
                        // the ShowRecharge type defaults them to.
                        var evt = new ShowRecharge {
                            iMode = 3,
                            lPid = lRoomPId
                        };
                        m_bus.PostMsg(evt);
                    } catch (Exception ex) {
                        LogHelper.LogError(ex.Message, 2);
                    }
                }));
            }
        }
    }
}
