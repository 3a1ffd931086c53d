/*
 * Keeps the state behind the private-message window and its lists. It pulls conversation history,
 * the official and system message streams, contacts, the blacklist and search results from remote
 * services through TafReq packets, and mirrors them into bindable collections. Network work runs
 * on thread-pool threads. Any change to a collection or property the window shows is made inside
 * DispatcherHelper.CheckBeginInvokeOnUI. Sessions are tracked twice: in dictionaries keyed by peer
 * uid for lookup, and in ObservableCollections for display, and most handlers update both
 * together. Login events drive the lifecycle: logging in schedules the first pulls, and logging
 * out closes the window and clears everything.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.IM.Convert;
using Zenterix.IM.View;
using Zenterix.MessageBus;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows;
using Wup;

namespace Zenterix.IM.ViewModel
{
  /// <summary>
  /// A single shared instance is handed out through Vm. Every command is created lazily on the
  /// first read of its property and cached in its backing field, so each binding gets the same
  /// command object on every read. Handlers wrap their bodies in empty catch blocks, so a failing
  /// step ends that handler silently and leaves state as far as it got.
  /// </summary>
  internal class IMVM : ViewModelBase
  {
    /// <summary>
    /// Backing field for Vm. It is created on the first read, and this class never replaces it
    /// afterwards.
    /// </summary>
    private static IMVM _vm;
    /// <summary>
    /// Hides the blank-input and subscribe tips. It is started whenever such a tip is shown and
    /// stops itself on its first tick, so each tip stays up for about 2.5 seconds.
    /// </summary>
    private System.Timers.Timer _tipsTimer;
    /// <summary>
    /// One-shot timer created on login that delays the first message pulls by 1.2 seconds. Clear
    /// sets it to null so that the next login builds a fresh one.
    /// </summary>
    private System.Timers.Timer _pullMsgTimer;
    /// <summary>
    /// Keyword of the last anchor search sent. A different keyword restarts paging at page 1, while
    /// the same keyword only advances a page when the call comes from scrolling.
    /// </summary>
    private string _strAnchorKeyword = "";
    /// <summary>
    /// Total count from the last anchor search reply. The value -1 means no reply has arrived yet,
    /// and in that state the last-page check in ReqSearchAnchor is skipped.
    /// </summary>
    private int _iAnchorSearchTotal = -1;
    private int _iAnchorSearchPageNum = 0;
    /// <summary>
    /// Peer id of the system message stream. The same number also appears as a literal where
    /// ReqSystemMsg is called and in the history handlers that skip or route this session.
    /// </summary>
    internal const long SYS_UID = 1749462776;
    /// <summary>
    /// Peer id of the official message stream. The same number also appears as a literal at the
    /// ReqOfficialMsg call sites and in the history handlers.
    /// </summary>
    internal const long OFFICIAL_UID = 1749441550;
    /// <summary>
    /// Page size of 15 rows for searches. The search methods also write the literal 15 into their
    /// requests and into their last-page checks.
    /// </summary>
    private const int _iPageSize = 15;
    /// <summary>
    /// Keyword of the last user search. User search pages are numbered from 0, unlike anchor search
    /// pages, which start at 1.
    /// </summary>
    private string _strUserKeyword = "";
    private int _iUserSearchTotal = -1;
    private int _iUserSearchPageNum = 0;
    /// <summary>
    /// True until the first non-empty history reply is handled. It selects a full rebuild of the
    /// session lists instead of merging new messages into them, and Clear sets it back to true.
    /// </summary>
    private bool _bFirstPullMsg = true;
    private bool _bLogin = false;
    /// <summary>
    /// Unread count summed over all sessions. The pull handlers raise it, and opening a session
    /// lowers it by that session's own count.
    /// </summary>
    private int _iNewMsgTotal = 0;
    private string _sSelfAvatar = "/Zenterix.IM;Component/Resources/defaultAvatar.png";
    /// <summary>
    /// Client message id sent with each outgoing message and compared with the reply's
    /// lClientMsgId. It advances after a matching or failed reply is handled and is reset to 1 by
    /// Clear.
    /// </summary>
    private long _lMsgId = 1;
    /// <summary>
    /// Next contacts page to request. It is advanced only when a reply reports iHasMore == 1.
    /// </summary>
    private int _iPageContacts = 0;
    /// <summary>
    /// Next blacklist page to request, advanced in the same way as the contacts page.
    /// </summary>
    private int _iPageBlacklist = 0;
    /// <summary>
    /// Becomes false once the server reports no further blacklist pages. ReqBlacklist then returns
    /// at once until Clear resets it.
    /// </summary>
    private bool _bMoreBlacklist = true;
    /// <summary>
    /// Becomes false once the server reports no further contact pages. ReqRelationList then does
    /// nothing until Clear resets it.
    /// </summary>
    private bool _bMoreContacts = true;
    private IMVM.TabMode _eTabMode;
    /// <summary>
    /// Aggregate row that stands for all stranger sessions in the session list. Its new count is
    /// the sum of the strangers' counts, and its recent text is prefixed with the top stranger's
    /// title or with the marker for the user's own message.
    /// </summary>
    private MsgSession _strangerMsg = new MsgSession();
    private MsgSession _officialMsg = new MsgSession();
    private MsgSession _systemMsg = new MsgSession();
    private RelayCommand _openImWindow;
    private string _sReceSetting = "我订阅的人";
    private ReceiveMode _eReceiveMode = ReceiveMode.RM_Subscribed;
    private RelayCommand _showRecvSettingCmd;
    private RelayCommand<object> _updateReceivingCmd;
    private ObservableCollection<BlacklistItem> _vBlacklistItem = new ObservableCollection<BlacklistItem>();
    private RelayCommand _showBlacklistCmd;
    /// <summary>
    /// Messages currently shown for the open session. DumpFixedMsg builds this as a window over the
    /// session's items and puts a sentinel item with iDataType -1 at its head.
    /// </summary>
    private ObservableCollection<MsgItem> _vMsgItemToShow = new ObservableCollection<MsgItem>();
    private RelayCommand<object> _switchTabCmd;
    private RelayCommand<object> _systemSessionCmd;
    private RelayCommand<object> _sessionCmd;
    private RelayCommand _sendMsgCmd;
    private RelayCommand<object> _resendMsgCmd;
    private RelayCommand<object> _switchContactsCmd;
    private RelayCommand _viewPersonalInfo;
    private RelayCommand<object> _switchSearchResultItem;
    /// <summary>
    /// Contact shown on the personal info page. chatCmd, the subscribe handlers and modSubscribeCmd
    /// act on this object.
    /// </summary>
    private ContactsItem _curContacts = new ContactsItem();
    private bool _bExpand = false;
    private RelayCommand _settingCmd;
    private string _sCurNick = "";
    private RelayCommand _viewMoreMsg;
    /// <summary>
    /// Session open in the chat pane. Its lId is 0 when nothing is open, which viewPersonalInfo
    /// relies on.
    /// </summary>
    private MsgSession _curMsgSession = new MsgSession();
    private bool _bMax = false;
    private bool _bShowStrangerView = false;
    private string _sSearchInput = "";
    private string _sTips;
    private string _sInputText;
    private bool _bShowBlankTips = false;
    private bool _bShowSubscribeTips = false;
    private IMVM.MsgMode _eMsgMode;
    private IMVM.SearchResult _eSearchResult;
    private IMVM.SearchTabMode _eSearchTabMode;
    private RelayCommand<object> _switchSearchTab;
    /// <summary>
    /// Sync keys returned by the last reply of each stream. Each is sent back with the next request
    /// of that stream so the server continues from there; Clear resets all three to empty.
    /// </summary>
    private string _sSyncKey = "";
    private string _sOfficialSyncKey = "";
    private string _sSystemSyncKey = "";
    /// <summary>
    /// Sessions whose iRelation has bit 1 set. A session with that bit clear goes to the stranger
    /// list instead.
    /// </summary>
    private ObservableCollection<MsgSession> _vFriendMsgSession = new ObservableCollection<MsgSession>();
    private ObservableCollection<MsgSession> _vStrangerMsgSession = new ObservableCollection<MsgSession>();
    private RelayCommand _chatCmd;
    private RelayCommand<object> _modSubscribeCmd;
    private ObservableCollection<ContactsItem> _vContactsItem = new ObservableCollection<ContactsItem>();
    private bool _bNotDisturb = false;
    private RelayCommand<object> _notDisturbCmd;
    private RelayCommand<object> _blacklistCmd;
    private bool _bBlacklistChecked = false;
    private bool _bBlacklistTips = false;
    private RelayCommand<object> _hyperLinkDetails;
    private RelayCommand<object> _removeFromBlacklist;
    private RelayCommand<object> _showStangerView;
    private ObservableCollection<ContactsItem> _vSearchAnchorItem = new ObservableCollection<ContactsItem>();
    private ObservableCollection<ContactsItem> _vSearchUserItem = new ObservableCollection<ContactsItem>();
    /// <summary>
    /// Every user search result gathered across pages for the current keyword. It is cleared when
    /// the keyword changes.
    /// </summary>
    private List<ContactsItem> _lsSearchUser = new List<ContactsItem>();
    /// <summary>
    /// Every session known so far, keyed by peer uid, including the official and system ones once
    /// they are fetched. Handlers check ContainsKey before Add because Dictionary.Add throws on a
    /// duplicate key.
    /// </summary>
    private Dictionary<long, MsgSession> dictMsgSession = new Dictionary<long, MsgSession>();
    /// <summary>
    /// Contacts already listed, keyed by uid. The relation pages use it to skip rows that are
    /// already shown, and the subscribe handlers use it to add or remove rows.
    /// </summary>
    private Dictionary<long, ContactsItem> dictContacts = new Dictionary<long, ContactsItem>();
    /// <summary>
    /// Blacklist rows already listed, keyed by uid. It keeps paging and blacklist changes from
    /// adding the same person twice.
    /// </summary>
    private Dictionary<long, BlacklistItem> dictBlacklist = new Dictionary<long, BlacklistItem>();
    /// <summary>
    /// Subset of dictMsgSession holding the sessions placed in vStrangerMsgSession. It is checked
    /// before moving a session between the two lists.
    /// </summary>
    private Dictionary<long, MsgSession> dictStrangerMsgSession = new Dictionary<long, MsgSession>();

    /// <summary>
    /// Set by the view to scroll the normal chat list. It is invoked on the UI thread after that
    /// list is rebuilt, and may be null, which every caller checks.
    /// </summary>
    public Action NormalMsgScroll { get; set; }

    /// <summary>
    /// Set by the view to scroll the official or system message list. Callers check it for null
    /// before invoking it.
    /// </summary>
    public Action OfficialMsgScroll { get; set; }

    /// <summary>
    /// Set by the view; chatCmd calls it with the new tab mode after switching to the message tab.
    /// </summary>
    public Action<object> TabMsgClick { get; set; }

    public Action<object> TabContactsClick { get; set; }

    /// <summary>
    /// Lazily creates the single instance on first read. The setter ignores its value, so the
    /// instance can only come from the getter.
    /// </summary>
    public static IMVM Vm
    {
      get
      {
        return IMVM._vm ?? (IMVM._vm = new IMVM());
      }
      private set
      {
      }
    }

    /// <summary>
    /// Private, so Vm is the only way to get an instance.
    /// </summary>
    private IMVM()
    {
      this._Init();
    }

    /// <summary>
    /// Wires everything the instance listens to and runs once from the constructor. It hooks the
    /// tip timer, asks for the user's own profile to get the avatar, subscribes to avatar updates,
    /// and subscribes to server pushes and login changes.
    /// </summary>
    private void _Init()
    {
      if (this._tipsTimer == null)
      {
        this._tipsTimer = new System.Timers.Timer();
        this._tipsTimer.Interval = 2500.0;
        this._tipsTimer.Elapsed += new ElapsedEventHandler(this.TipsTimer_Tick);
      }
      // Only the HeaderUrl of the reply is used. A reply of any other type is ignored.
      UserInfoReq userInfoReq = new UserInfoReq();
      userInfoReq.act += obj =>
      {
        try
        {
          UserInfoRsp userInfoRsp = obj as UserInfoRsp;
          if (userInfoRsp == null)
            return;
          this.sSelfAvatar = userInfoRsp.HeaderUrl;
        }
        catch
        {
        }
      };
      Impl.PostMessage(userInfoReq);
      // Later profile notices replace the avatar the same way, so the shown avatar follows the
      // user's changes.
      Impl.Register(typeof (UserInfoNotice), obj =>
      {
        try
        {
          UserInfoNotice userInfoNotice = obj as UserInfoNotice;
          if (userInfoNotice == null)
            return;
          this.sSelfAvatar = userInfoNotice.HeaderUrl;
        }
        catch
        {
        }
      });
      // Server pushes with uri 1022000 announce new messages; any other uri is ignored. The
      // handler pulls history with the stored sync key, so only what follows that key comes back.
      Zenterix.MessageBus.NetImpl.Impl.EventArgsPush += (s, e) =>
      {
        try
        {
          if (e.lUri != 1022000L)
            return;
          this.Log("[IM] new msg is coming");
          this.ReqMsgHistory();
        }
        catch
        {
        }
      };
      // Login changes arrive here. bLogin mirrors the state for bindings, and the two branches
      // handle logout and login.
      Zenterix.MessageBus.NetImpl.Impl.loginProxy.EventLogin += (s, e) =>
      {
        try
        {
          this.bLogin = e.bLogin;
          if (!e.bLogin)
          {
            // Closing the window and clearing state touch bound objects, so both run on the UI
            // thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
              try
              {
                this.ImWin?.Close();
                this._reset();
              }
              catch
              {
              }
            });
          }
          else
          {
            // _pullMsgTimer is null only before the first login or after Clear. Repeated login
            // events while it exists therefore schedule no further pulls.
            try
            {
              if (this._pullMsgTimer == null)
              {
                this._pullMsgTimer = new System.Timers.Timer();
                this._pullMsgTimer.Interval = 1200.0;
                this._pullMsgTimer.Start();
                this._pullMsgTimer.Elapsed += (s1, e1) =>
                {
                  try
                  {
                    // The timer stops and closes itself on its first tick, so the three pulls
                    // below run once per login.
                    this._pullMsgTimer.Stop();
                    this._pullMsgTimer.Close();
                    this.ReqMsgHistory();
                    this.ReqOfficialMsg(1749441550L);
                    this.ReqSystemMsg(1749462776L);
                  }
                  catch
                  {
                  }
                };
              }
            }
            catch
            {
            }
          }
        }
        catch
        {
        }
      };
    }

    /// <summary>
    /// Drops all per-user state so another account can start fresh. Plain fields are reset at once
    /// on the calling thread. Bound properties and collections are replaced on the UI thread
    /// because the window observes them. iNewMsgTotal and sReceSetting are not touched here; _reset
    /// zeroes the count first.
    /// </summary>
    public void Clear()
    {
      try
      {
        this._bFirstPullMsg = true;
        this.sSelfAvatar = "/Zenterix.IM;Component/Resources/defaultAvatar.png";
        this.bMoreBlacklist = true;
        this.bMoreContacts = true;
        this._sSyncKey = "";
        this._sOfficialSyncKey = "";
        this._sSystemSyncKey = "";
        this._lMsgId = 1L;
        this._iPageContacts = 0;
        this._iPageBlacklist = 0;
        this.bBlacklistChecked = false;
        this.bMax = false;
        this.bNotDisturb = false;
        this.bShowStangerView = false;
        this.bExpand = false;
        this.sCurNick = "";
        this.sSearchInput = "";
        this.dictBlacklist = new Dictionary<long, BlacklistItem>();
        this.dictContacts = new Dictionary<long, ContactsItem>();
        this.dictMsgSession = new Dictionary<long, MsgSession>();
        this.dictStrangerMsgSession = new Dictionary<long, MsgSession>();
        // Nulling the timer lets the next login event create and start a new one.
        this._pullMsgTimer = null;
        DispatcherHelper.CheckBeginInvokeOnUI(() =>
        {
          this.eTabMode = IMVM.TabMode.TM_Msg;
          this.eMsgMode = IMVM.MsgMode.MM_Unselected;
          this.eReceiveMode = ReceiveMode.RM_Subscribed;
          this.strangerMsg = new MsgSession();
          this.officialMsg = new MsgSession();
          this.systemMsg = new MsgSession();
          this.curContacts = new ContactsItem();
          this.curMsgSession = new MsgSession();
          this.vBlacklistItem = new ObservableCollection<BlacklistItem>();
          this.vContactsItem = new ObservableCollection<ContactsItem>();
          this.vFriendMsgSession = new ObservableCollection<MsgSession>();
          this.vMsgItemToShow = new ObservableCollection<MsgItem>();
          this.vSearchAnchorItem = new ObservableCollection<ContactsItem>();
          this.vSearchUserItem = new ObservableCollection<ContactsItem>();
          this.vStrangerMsgSession = new ObservableCollection<MsgSession>();
          this.lsSearchUser = new List<ContactsItem>();
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Logout path: zeroes the unread total, which Clear leaves alone, then clears the rest.
    /// </summary>
    private void _reset()
    {
      try
      {
        this.iNewMsgTotal = 0;
        this.Clear();
      }
      catch
      {
      }
    }

    /// <summary>
    /// MVVM Light's Set stores the value and raises PropertyChanged under the given name only when
    /// the value differs. The name string must match the property name for bindings to refresh, and
    /// every property below follows this pattern.
    /// </summary>
    public bool bLogin
    {
      get
      {
        return this._bLogin;
      }
      set
      {
        this.Set<bool>("bLogin", ref this._bLogin, value, false);
      }
    }

    public int iNewMsgTotal
    {
      get
      {
        return this._iNewMsgTotal;
      }
      set
      {
        this.Set<int>("iNewMsgTotal", ref this._iNewMsgTotal, value, false);
      }
    }

    public string sSelfAvatar
    {
      get
      {
        return this._sSelfAvatar;
      }
      set
      {
        this.Set<string>("sSelfAvatar", ref this._sSelfAvatar, value, false);
      }
    }

    public Window MainWin { get; set; }

    /// <summary>
    /// Created by OpenImWindow on first use while logged in, and closed on logout.
    /// </summary>
    public IMWindow ImWin { get; set; }

    public bool bMoreBlacklist
    {
      get
      {
        return this._bMoreBlacklist;
      }
      set
      {
        this.Set<bool>("bMoreBlacklist", ref this._bMoreBlacklist, value, false);
      }
    }

    public bool bMoreContacts
    {
      get
      {
        return this._bMoreContacts;
      }
      set
      {
        this.Set<bool>("bMoreContacts", ref this._bMoreContacts, value, false);
      }
    }

    public IMVM.TabMode eTabMode
    {
      get
      {
        return this._eTabMode;
      }
      set
      {
        this.Set<IMVM.TabMode>("eTabMode", ref this._eTabMode, value, false);
      }
    }

    public MsgSession strangerMsg
    {
      get
      {
        return this._strangerMsg;
      }
      set
      {
        this.Set<MsgSession>("strangerMsg", ref this._strangerMsg, value, false);
      }
    }

    public MsgSession officialMsg
    {
      get
      {
        return this._officialMsg;
      }
      set
      {
        this.Set<MsgSession>("officialMsg", ref this._officialMsg, value, false);
      }
    }

    public MsgSession systemMsg
    {
      get
      {
        return this._systemMsg;
      }
      set
      {
        this.Set<MsgSession>("systemMsg", ref this._systemMsg, value, false);
      }
    }

    /// <summary>
    /// Opens or raises the message window. When logged out, it asks for the login window instead.
    /// </summary>
    public RelayCommand OpenImWindow
    {
      get
      {
        return this._openImWindow ?? (this._openImWindow = new RelayCommand(() =>
        {
          try
          {
              this.ReportClickEvent("mymassage", "点击/我的消息");
              // Reads the login state straight from the login proxy rather than from bLogin.
              if (Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.bLogin)
              {
                  // Only the first open triggers the initial pulls of history, official and system
                  // streams, receive setting and contacts. Later opens reuse the window and its
                  // data.
                  if (this.ImWin == null)
                  {
                      this.ImWin = new IMWindow();
                      this.ReqMsgHistory();
                      this.ReqOfficialMsg(1749441550L);
                      this.ReqSystemMsg(1749462776L);
                      this.GetReceiveConfig();
                      this.ReqRelationList();
                  }
                  // A minimized window is restored. Otherwise Hide then Show is used to bring it
                  // to the front.
                  if (WindowState.Minimized == this.ImWin.WindowState)
                  {
                      this.ImWin.WindowState = WindowState.Normal;
                  }
                  else
                  {
                      this.ImWin?.Hide();
                      this.ImWin?.Show();
                  }
              }
              else
                  Impl.PostMessage(new ReqLoginWnd());
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// Text of the receive setting shown in the settings menu. It is kept in step with eReceiveMode
    /// by SetReceiveConfig and GetReceiveConfig.
    /// </summary>
    public string sReceSetting
    {
      get
      {
        return this._sReceSetting;
      }
      set
      {
        this.Set<string>("sReceSetting", ref this._sReceSetting, value, false);
      }
    }

    public Zenterix.IM.Convert.ReceiveMode eReceiveMode
    {
      get
      {
        return this._eReceiveMode;
      }
      set
      {
        this.Set<Zenterix.IM.Convert.ReceiveMode>("eReceiveMode", ref this._eReceiveMode, value, false);
      }
    }

    /// <summary>
    /// Logs the click, then builds and shows the receive settings window on the UI thread.
    /// </summary>
    public RelayCommand showRecvSettingCmd
    {
      get
      {
        return this._showRecvSettingCmd ?? (this._showRecvSettingCmd = new RelayCommand(() =>
        {
          try
          {
            this.ReportClickEvent("mymassage/set/receive", "点击/我的消息/设置/接收设置");
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
              RecvSettingWnd recvSettingWnd = new RecvSettingWnd();
              if (recvSettingWnd == null)
                return;
              recvSettingWnd.ShowSettingWnd();
            });
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// Only changes the local mode from the parameter text RM_All or RM_Subscribed; any other text
    /// leaves it as is. SetReceiveConfig is what sends the mode to the server. A null parameter
    /// throws and is swallowed.
    /// </summary>
    public RelayCommand<object> updateReceivingCmd
    {
      get
      {
        return this._updateReceivingCmd ?? (this._updateReceivingCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            if (obj.ToString() == "RM_All")
              this.eReceiveMode = ReceiveMode.RM_All;
            else if (obj.ToString() == "RM_Subscribed")
              this.eReceiveMode = ReceiveMode.RM_Subscribed;
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// Saves the receive mode under the key msgcenter_recvmsg_set, with the mode's integer value as
    /// text. The label is updated right away without waiting for the reply, and the reply is parsed
    /// but not used.
    /// </summary>
    public void SetReceiveConfig()
    {
      try
      {
        SettingSetupReq request = new SettingSetupReq();
        request.tId = new UserId();
        Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
        request.vItems = new List<UserSettingItem>();
        request.vItems.Add(new UserSettingItem()
        {
          sKey = "msgcenter_recvmsg_set",
          sValue = ((int) this.eReceiveMode).ToString()
        });
        // Picks the label from the mode just saved; any other mode keeps the previous label.
        if (this.eReceiveMode == ReceiveMode.RM_All)
          this.sReceSetting = "所有人";
        else if (this.eReceiveMode == ReceiveMode.RM_Subscribed)
          this.sReceSetting = "我订阅的人";
        TafReq tafReq = new TafReq();
        tafReq.Pack = WupHelper.MakeupPacket<SettingSetupReq>(request, "liveui", "setUserSetting");
        tafReq.act = pk =>
        {
          try
          {
            WupHelper.PacketToResp<SettingSetupRsp>(pk);
          }
          catch
          {
          }
        };
        Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Reads msgcenter_recvmsg_set back, looking only at the first item of the reply. Value 1
    /// selects everyone and 2 selects subscribed. Any other value, or an empty item list, leaves
    /// the current mode, which starts as RM_Subscribed.
    /// </summary>
    public void GetReceiveConfig()
    {
      try
      {
        SettingFetchReq request = new SettingFetchReq();
        request.tId = new UserId();
        Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
        request.vKeys = new List<string>();
        request.vKeys.Add("msgcenter_recvmsg_set");
        TafReq tafReq = new TafReq();
        tafReq.Pack = WupHelper.MakeupPacket<SettingFetchReq>(request, "liveui", "getUserSetting");
        tafReq.act = pk =>
        {
          try
          {
            SettingFetchRsp settingFetchRsp = WupHelper.PacketToResp<SettingFetchRsp>(pk);
            if (settingFetchRsp == null)
              return;
            if (settingFetchRsp.vItems != null && settingFetchRsp.vItems.Count > 0)
            {
              // int.Parse throws on non-numeric text. The surrounding catch then leaves the mode
              // unchanged.
              int iIndex = int.Parse(settingFetchRsp.vItems[0].sValue);
              this.Log(string.Format("[IM]GetReceiveConfig return, value:{0}", iIndex));
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                try
                {
                  if (iIndex == 1)
                  {
                    this.eReceiveMode = ReceiveMode.RM_All;
                    this.sReceSetting = "所有人";
                  }
                  else
                  {
                    if (iIndex != 2)
                      return;
                    this.eReceiveMode = ReceiveMode.RM_Subscribed;
                    this.sReceSetting = "我订阅的人";
                  }
                }
                catch
                {
                }
              });
            }
            else
            {
              // Reached with an empty list; only a log line is written and the current mode stays.
              if (settingFetchRsp.vItems.Count != 0)
                return;
              this.Log("[IM]GetReceiveConfig item size = 0, apply default value RM_Subscribed");
            }
          }
          catch
          {
          }
        };
        Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Work runs on a pool thread. ReqBlacklist queues its own request, so the window may open
    /// before the rows arrive and fills in as vBlacklistItem grows. Because paging state persists,
    /// reopening loads only later pages, if any.
    /// </summary>
    public RelayCommand showBlacklistCmd
    {
      get
      {
        return this._showBlacklistCmd ?? (this._showBlacklistCmd = new RelayCommand(() => ThreadPool.QueueUserWorkItem(state =>
        {
            this.ReportClickEvent("mymassage/set/blacklist", "点击/我的消息/设置/黑名单设置");
            this.ReqBlacklist();
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                BlacklistWnd blacklistWnd = new BlacklistWnd();
                blacklistWnd.ShowBlacklistWnd();
            });
        })));
      }
    }

    public ObservableCollection<BlacklistItem> vBlacklistItem
    {
      get
      {
        return this._vBlacklistItem;
      }
      set
      {
        this.Set<ObservableCollection<BlacklistItem>>("vBlacklistItem", ref this._vBlacklistItem, value, false);
      }
    }

    public ObservableCollection<MsgItem> vMsgItemToShow
    {
      get
      {
        return this._vMsgItemToShow;
      }
      set
      {
        this.Set<ObservableCollection<MsgItem>>("vMsgItemToShow", ref this._vMsgItemToShow, value, false);
      }
    }

    /// <summary>
    /// Compares the parameter's text with enum member names. The stranger view is left whichever
    /// tab is chosen, and only the contacts tab logs a click.
    /// </summary>
    public RelayCommand<object> SwitchTabCmd
    {
      get
      {
        return this._switchTabCmd ?? (this._switchTabCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            this.bShowStangerView = false;
            if (obj.ToString() == IMVM.TabMode.TM_Msg.ToString())
              this.eTabMode = IMVM.TabMode.TM_Msg;
            else if (obj.ToString() == IMVM.TabMode.TM_Contacts.ToString())
            {
              this.eTabMode = IMVM.TabMode.TM_Contacts;
              this.ReportClickEvent("mymassage/contacttab", "点击/我的消息/联系人tab");
            }
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// Opens the official or system stream chosen by the parameter text ST_Official or ST_System.
    /// It marks the stream read up to its latest message id and builds the first page off the UI
    /// thread. It then applies the page and removes the stream's unread count from the total.
    /// </summary>
    public RelayCommand<object> systemSessionCmd
    {
      get
      {
        return this._systemSessionCmd ?? (this._systemSessionCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            ThreadPool.QueueUserWorkItem(state =>
            {
              MsgSession ms = (MsgSession) null;
              if (obj.ToString() == IMVM.SystemType.ST_Official.ToString())
              {
                this.ReportClickEvent("mymassage/official", "点击/我的消息/Huya官方");
                ms = this.officialMsg;
              }
              else if (obj.ToString() == IMVM.SystemType.ST_System.ToString())
              {
                this.ReportClickEvent("mymassage/system", "点击/我的消息/系统消息");
                ms = this.systemMsg;
              }
              // The server is told about the read before the view changes, using the latest id
              // stored on the session.
              this.ReqReadMsg(ms.lId, ms.lLatestMsgId);
              ObservableCollection<MsgItem> vItem = new ObservableCollection<MsgItem>();
              this.DumpFixedMsg(ms, vItem);
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                this.curMsgSession = ms;
                this.sCurNick = ms.sTitle;
                this.vMsgItemToShow = vItem;
                // The count is subtracted before it is zeroed; in the other order the total would
                // not drop.
                this.iNewMsgTotal -= ms.iNewMsgCount;
                ms.iNewMsgCount = 0;

                ms.visiNewMsg = Visibility.Collapsed;
                ms.bChecked = true;
                this.eMsgMode = IMVM.MsgMode.MM_Official;
                if (this.OfficialMsgScroll != null)
                  this.OfficialMsgScroll();
                this.bBlacklistTips = false;
              });
            });
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// Opens a normal session passed as the parameter; anything other than a MsgSession is ignored.
    /// The flow matches systemSessionCmd, and it also sets the blacklist and do-not-disturb toggles
    /// from the session.
    /// </summary>
    public RelayCommand<object> SessionCmd
    {
      get
      {
        return this._sessionCmd ?? (this._sessionCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            ThreadPool.QueueUserWorkItem(state =>
            {
              MsgSession rsp = obj as MsgSession;
              if (rsp == null)
                return;
              this.ReqReadMsg(rsp.lId, rsp.lLatestMsgId);
              ObservableCollection<MsgItem> vItem = new ObservableCollection<MsgItem>();
              this.DumpFixedMsg(rsp, vItem);
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                this.curMsgSession = rsp;
                this.sCurNick = rsp.sTitle;
                this.vMsgItemToShow = vItem;
                this.iNewMsgTotal -= rsp.iNewMsgCount;
                // Stranger sessions, those with bit 1 of iRelation clear, also lower the stranger
                // aggregate row's count.
                if ((rsp.iRelation & 1) == 0)
                  this.strangerMsg.iNewMsgCount -= rsp.iNewMsgCount;
                // Bit 4 of iRelation drives the blacklist toggle, and any non-zero iNotifySwitch
                // turns do-not-disturb on.
                this.bBlacklistChecked = (rsp.iRelation & 4) != 0;
                this.bNotDisturb = rsp.iNotifySwitch != 0;
                rsp.iNewMsgCount = 0;

                rsp.visiNewMsg = Visibility.Collapsed;
                rsp.bChecked = true;
                // Session type 1 uses the official layout and scroll callback; other types use the
                // normal chat layout.
                if (rsp.iSessionType == 1)
                {
                  this.eMsgMode = IMVM.MsgMode.MM_Official;
                  if (this.OfficialMsgScroll != null)
                    this.OfficialMsgScroll();
                }
                else
                {
                  this.eMsgMode = IMVM.MsgMode.MM_Normal;
                  if (this.NormalMsgScroll != null)
                    this.NormalMsgScroll();
                }
                this.bBlacklistTips = false;
              });
            });
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// Sends the current input text; the input box is cleared only after a reply arrives.
    /// </summary>
    public RelayCommand sendMsgCmd
    {
      get
      {
        return this._sendMsgCmd ?? (this._sendMsgCmd = new RelayCommand(() =>
        {
          try
          {
            this.ReqSendMsg(this.sInputText);
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// The parameter is the text of the failed message; empty text does nothing. After the user
    /// confirms, the text is sent as a new message with a new client id, and the failed item stays
    /// in the session.
    /// </summary>
    public RelayCommand<object> resendMsgCmd
    {
      get
      {
        return this._resendMsgCmd ?? (this._resendMsgCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            this.ReportClickEvent("mymassage/resend", "点击/我的消息/重发");
            if (!(obj.ToString() != ""))
              return;
            MessageBoxReq messageBoxReq = new MessageBoxReq();
            messageBoxReq.MsgText = "确认重新发送？";
            messageBoxReq.IconType = 2;
            messageBoxReq.act += para =>
            {
              // The dialog result arrives as an object whose text must parse as true. A null
              // result or any false answer cancels.
              if (para == null || !System.Convert.ToBoolean(para.ToString()))
                return;
              this.ReqSendMsg(obj.ToString());
            };
            Impl.PostMessage(messageBoxReq);
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// Shows the contact exactly as listed, with no profile fetch, unlike switchSearchResultItem.
    /// </summary>
    public RelayCommand<object> switchContactsCmd
    {
      get
      {
        return this._switchContactsCmd ?? (this._switchContactsCmd = new RelayCommand<object>(obj =>
        {
          ContactsItem contactsItem = obj as ContactsItem;
          if (contactsItem == null)
            return;
          this.curContacts = contactsItem;
          this.eMsgMode = IMVM.MsgMode.MM_PersonalInfo;
          this.sCurNick = "";
          this.ReportClickEvent("mymassage/contact", "点击/我的消息/联系人");
        }));
      }
    }

    /// <summary>
    /// Turns the open session into a stub contact and hands it to switchSearchResultItem. That
    /// command fetches the full profile and falls back to this stub if the fetch fails. An lId of 0
    /// means no session is open, and then nothing happens.
    /// </summary>
    public RelayCommand viewPersonalInfo
    {
      get
      {
        return this._viewPersonalInfo ?? (this._viewPersonalInfo = new RelayCommand(() =>
        {
            if (curMsgSession.lId != 0)
            {
                ContactsItem ciTmp = new ContactsItem();
                ciTmp.lUid = curMsgSession.lId;
                ciTmp.sNick = curMsgSession.sTitle;
                ciTmp.sAvatar = curMsgSession.sIcon;
                switchSearchResultItem?.Execute((object)ciTmp);
            }
        }));
      }
    }

    /// <summary>
    /// Fetches the full profile of the given contact on a pool thread, then shows it on the
    /// personal info page. A failed fetch shows the passed contact instead.
    /// </summary>
    public RelayCommand<object> switchSearchResultItem
    {
      get
      {
        return this._switchSearchResultItem ?? (this._switchSearchResultItem = new RelayCommand<object>(obj =>
        {
          try
          {
            ThreadPool.QueueUserWorkItem(state =>
            {
                ContactsItem ciTmp = obj as ContactsItem;
                if (ciTmp == null)
                    return;
                PersonalPageDataReq p = new PersonalPageDataReq();
                p.tId = new UserId();
                Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(p.tId);
                p.lUid = ciTmp.lUid;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<PersonalPageDataReq>(p, "huyauserui", "getPersonalPageData");
                tafReq.act = pk =>
                {
                    PersonalPageDataRsp personalPageDataRsp = new PersonalPageDataRsp();
                    int retCode = WupHelper.PacketToResp<PersonalPageDataRsp>(pk, out personalPageDataRsp);
                    ContactsItem contacts = new ContactsItem();
                    if (retCode == 0)
                    {
                        contacts.lUid = personalPageDataRsp.tUserProfile.tUserBase.lUid;
                        // The presenter name wins when it is non-empty. For example, an empty
                        // presenter name with nickname "abc" shows "abc".
                        contacts.sNick = personalPageDataRsp.tUserProfile.tPresenterBase.sPresenterName.Length > 0 ? personalPageDataRsp.tUserProfile.tPresenterBase.sPresenterName : personalPageDataRsp.tUserProfile.tUserBase.sNickName;
                        contacts.sAvatar = Uri.IsWellFormedUriString(personalPageDataRsp.tUserProfile.tUserBase.sAvatarUrl, UriKind.Absolute) ? personalPageDataRsp.tUserProfile.tUserBase.sAvatarUrl : "/Zenterix.IM;Component/Resources/defaultAvatar.png";
                        contacts.sSign = personalPageDataRsp.tUserProfile.tUserBase.sSign;
                        contacts.sLocation = personalPageDataRsp.tUserProfile.tUserBase.sArea + " " + personalPageDataRsp.tUserProfile.tUserBase.sLocation;
                        contacts.iFansNum = personalPageDataRsp.tUserProfile.tUserBase.iSubscribedCount;
                        // Presenters, those with iIsPresenter == 1, show their presenter level;
                        // everyone else shows the user level.
                        contacts.iLevel = personalPageDataRsp.tUserProfile.tPresenterBase.iIsPresenter == 1 ? personalPageDataRsp.tUserProfile.tPresenterBase.iPresenterLevel : personalPageDataRsp.tUserProfile.tUserBase.iUserLevel;
                        contacts.bSubscribe = personalPageDataRsp.bSubscribedTo;
                    }
                    else
                        this.Log("[IM] get personal page data error:" + retCode.ToString());
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // retCode is captured by the closure, so a failed fetch shows the original
                        // stub rather than the empty contact built above.
                        this.curContacts = retCode == 0 ? contacts : ciTmp;
                        this.eMsgMode = IMVM.MsgMode.MM_PersonalInfo;
                        this.sCurNick = "";
                    });
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            });
          }
          catch
          {
          }
        }));
      }
    }

    public ContactsItem curContacts
    {
      get
      {
        return this._curContacts;
      }
      set
      {
        this.Set<ContactsItem>("curContacts", ref this._curContacts, value, false);
      }
    }

    public bool bExpand
    {
      get
      {
        return this._bExpand;
      }
      set
      {
        this.Set<bool>("bExpand", ref this._bExpand, value, false);
      }
    }

    /// <summary>
    /// Toggles the settings menu open or closed and logs the click.
    /// </summary>
    public RelayCommand settingCmd
    {
      get
      {
        return this._settingCmd ?? (this._settingCmd = new RelayCommand(() =>
        {
          this.bExpand = !this.bExpand;
          this.ReportClickEvent("mymassage/set", "点击/我的消息/设置");
        }));
      }
    }

    /// <summary>
    /// Loads the next 20 older messages of the open session. It copies the shown list, drops the
    /// sentinel head, lets DumpFixedMsg prepend older items and add a new sentinel, then swaps the
    /// copy in on the UI thread.
    /// </summary>
    public RelayCommand viewMoreMsg
    {
      get
      {
        return this._viewMoreMsg ?? (this._viewMoreMsg = new RelayCommand(() =>
        {
          try
          {
            ThreadPool.QueueUserWorkItem(state =>
            {
              ObservableCollection<MsgItem> vItem = new ObservableCollection<MsgItem>((IEnumerable<MsgItem>) this.vMsgItemToShow);
              // The sentinel must go first, otherwise DumpFixedMsg counts it as a shown message
              // and skips one older item.
              if (vItem.Count > 0 && -1 == vItem[0].iDataType)
                vItem.RemoveAt(0);
              this.DumpFixedMsg(this.curMsgSession, vItem);
              DispatcherHelper.CheckBeginInvokeOnUI(() => this.vMsgItemToShow = vItem);
            });
          }
          catch
          {
          }
        }));
      }
    }

    public string sCurNick
    {
      get
      {
        return this._sCurNick;
      }
      set
      {
        this.Set<string>("sCurNick", ref this._sCurNick, value, false);
      }
    }

    public bool bMax
    {
      get
      {
        return this._bMax;
      }
      set
      {
        this.Set<bool>("bMax", ref this._bMax, value, false);
      }
    }

    public bool bShowStangerView
    {
      get
      {
        return this._bShowStrangerView;
      }
      set
      {
        this.Set<bool>("bShowStangerView", ref this._bShowStrangerView, value, false);
      }
    }

    public string sTips
    {
      get
      {
        return this._sTips;
      }
      set
      {
        this.Set<string>("sTips", ref this._sTips, value, false);
      }
    }

    public string sInputText
    {
      get
      {
        return this._sInputText;
      }
      set
      {
        this.Set<string>("sInputText", ref this._sInputText, value, false);
      }
    }

    public bool bShowBlankTips
    {
      get
      {
        return this._bShowBlankTips;
      }
      set
      {
        this.Set<bool>("bShowBlankTips", ref this._bShowBlankTips, value, false);
      }
    }

    public bool bShowSubscribeTips
    {
      get
      {
        return this._bShowSubscribeTips;
      }
      set
      {
        this.Set<bool>("bShowSubscribeTips", ref this._bShowSubscribeTips, value, false);
      }
    }

    public MsgSession curMsgSession
    {
      get
      {
        return this._curMsgSession;
      }
      set
      {
        this.Set<MsgSession>("curMsgSession", ref this._curMsgSession, value, false);
      }
    }

    public string sSearchInput
    {
      get
      {
        return this._sSearchInput;
      }
      set
      {
        this.Set<string>("sSearchInput", ref this._sSearchInput, value, false);
      }
    }

    public IMVM.MsgMode eMsgMode
    {
      get
      {
        return this._eMsgMode;
      }
      set
      {
        this.Set<IMVM.MsgMode>("eMsgMode", ref this._eMsgMode, value, false);
      }
    }

    public IMVM.SearchResult eSearchResult
    {
      get
      {
        return this._eSearchResult;
      }
      set
      {
        this.Set<IMVM.SearchResult>("eSearchResult", ref this._eSearchResult, value, false);
      }
    }

    public IMVM.SearchTabMode eSearchTabMode
    {
      get
      {
        return this._eSearchTabMode;
      }
      set
      {
        this.Set<IMVM.SearchTabMode>("eSearchTabMode", ref this._eSearchTabMode, value, false);
      }
    }

    /// <summary>
    /// Clearing the stored keyword makes the search method treat the input as a new keyword, so
    /// paging restarts at the first page for the new tab. With empty input, only the tab changes.
    /// </summary>
    public RelayCommand<object> switchSearchTab
    {
      get
      {
        return this._switchSearchTab ?? (this._switchSearchTab = new RelayCommand<object>(obj =>
        {
          if (obj.ToString() == IMVM.SearchTabMode.STM_Anchor.ToString())
          {
            this.eSearchTabMode = IMVM.SearchTabMode.STM_Anchor;
            this._strAnchorKeyword = "";
            if (this.sSearchInput.Length <= 0)
              return;
            this.ReqSearchAnchor(this.sSearchInput, false);
          }
          else
          {
            if (!(obj.ToString() == IMVM.SearchTabMode.STM_User.ToString()))
              return;
            this.eSearchTabMode = IMVM.SearchTabMode.STM_User;
            this._strUserKeyword = "";
            if (this.sSearchInput.Length <= 0)
              return;
            this.ReqSearchUser(this.sSearchInput, false);
          }
        }));
      }
    }

    public ObservableCollection<MsgSession> vFriendMsgSession
    {
      get
      {
        return this._vFriendMsgSession;
      }
      set
      {
        this.Set<ObservableCollection<MsgSession>>("vFriendMsgSession", ref this._vFriendMsgSession, value, false);
      }
    }

    public ObservableCollection<MsgSession> vStrangerMsgSession
    {
      get
      {
        return this._vStrangerMsgSession;
      }
      set
      {
        this.Set<ObservableCollection<MsgSession>>("vStrangerMsgSession", ref this._vStrangerMsgSession, value, false);
      }
    }

    public ObservableCollection<ContactsItem> vContactsItem
    {
      get
      {
        return this._vContactsItem;
      }
      set
      {
        this.Set<ObservableCollection<ContactsItem>>("vContactsItem", ref this._vContactsItem, value, false);
      }
    }

    /// <summary>
    /// Starts or resumes a chat with the contact on the personal info page. A new session is built
    /// from the contact, but if one already exists for that uid, the existing one is moved to the
    /// top and opened instead. Either way the message tab is selected and the chat list scrolled.
    /// </summary>
    public RelayCommand chatCmd
    {
      get
      {
        return this._chatCmd ?? (this._chatCmd = new RelayCommand(() =>
        {
          try
          {
            ThreadPool.QueueUserWorkItem(state =>
            {
              MsgSession session = new MsgSession();
              session.bChecked = true;
              session.iNewMsgCount = 0;
              session.iSessionType = 2;
              session.lId = this.curContacts.lUid;
              session.sIcon = this.curContacts.sAvatar;
              session.sTitle = this.curContacts.sNick;
              // Subscribing makes the new session a friend (relation bit 1); otherwise it becomes
              // a stranger session.
              session.iRelation = this.curContacts.bSubscribe ? 1 : 0;

              // Milliseconds since the Unix epoch, found by subtracting two local times and
              // dividing ticks by 10000.
              DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
              session.lRecentMsgTime = (DateTime.Now.Ticks - dateTime.Ticks) / 10000L;
              session.bHasMore = false;
              this.ReportClickEvent("mymassage/contact/sendwords", "点击/我的消息/联系人/发消息");
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                try
                {
                  this.eTabMode = IMVM.TabMode.TM_Msg;
                  this.eMsgMode = IMVM.MsgMode.MM_Normal;
                  if (this.TabMsgClick != null)
                    this.TabMsgClick((object) this.eTabMode);
                  // An existing session keeps its history. Its unread count is taken out of the
                  // total before the session is shown.
                  if (this.dictMsgSession.ContainsKey(this.curContacts.lUid))
                  {
                    MsgSession msgSession = this.dictMsgSession[this.curContacts.lUid];
                    this.iNewMsgTotal -= msgSession.iNewMsgCount;
                    msgSession.bChecked = true;
                    if ((msgSession.iRelation & 1) == 0)
                    {
                      // A stranger session is moved to the top only if it is in the stranger
                      // dictionary. The stranger view is then opened so the moved row is visible.
                      if (this.dictStrangerMsgSession.ContainsKey(this.curContacts.lUid))
                      {
                        this.strangerMsg.iNewMsgCount -= msgSession.iNewMsgCount;
                        this.vStrangerMsgSession.Remove(this.dictStrangerMsgSession[this.curContacts.lUid]);
                        this.vStrangerMsgSession.Insert(0, msgSession);
                        if (!this.bShowStangerView)
                          this.bShowStangerView = true;
                      }
                    }
                    else
                    {
                      // Remove followed by Insert(0) moves the row to the top of the friend list.
                      this.vFriendMsgSession.Remove(this.dictMsgSession[this.curContacts.lUid]);
                      this.vFriendMsgSession.Insert(0, msgSession);
                    }
                    msgSession.iNewMsgCount = 0;

                    msgSession.visiNewMsg = Visibility.Collapsed;
                    // The shown list is refilled in place here, unlike the other open paths, which
                    // swap in a new collection.
                    this.vMsgItemToShow.Clear();
                    this.DumpFixedMsg(msgSession, this.vMsgItemToShow);
                    this.curMsgSession = msgSession;
                    this.sCurNick = msgSession.sTitle;
                    this.bBlacklistChecked = (msgSession.iRelation & 4) != 0;
                    this.bNotDisturb = msgSession.iNotifySwitch != 0;
                  }
                  else
                  {
                    // A new session goes to the top of the stranger or friend list and is recorded
                    // in the matching dictionaries. Nothing is sent to the server until a message
                    // is sent.
                    if ((session.iRelation & 1) == 0)
                    {
                      this.vStrangerMsgSession.Insert(0, session);
                      if (!this.bShowStangerView)
                        this.bShowStangerView = true;
                      this.dictStrangerMsgSession.Add(session.lId, session);
                    }
                    else
                      this.vFriendMsgSession.Insert(0, session);
                    this.vMsgItemToShow.Clear();
                    this.DumpFixedMsg(session, this.vMsgItemToShow);
                    this.curMsgSession = session;
                    this.dictMsgSession.Add(session.lId, session);
                    this.bBlacklistChecked = (session.iRelation & 4) != 0;
                    this.bNotDisturb = session.iNotifySwitch != 0;
                  }
                  if (this.NormalMsgScroll != null)
                    this.NormalMsgScroll();
                }
                catch
                {
                }
              });
            });
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// The parameter text SM_Subscribe or SM_Unsubscribe selects the request for the contact on the
    /// personal info page; any other text does nothing.
    /// </summary>
    public RelayCommand<object> modSubscribeCmd
    {
      get
      {
        return this._modSubscribeCmd ?? (this._modSubscribeCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            if (obj.ToString() == IMVM.SubscribeMode.SM_Subscribe.ToString())
            {
              this.ReportClickEvent("mymassage/book", "点击/我的消息/订阅");
              this.ReqSubscribeOther(this.curContacts.lUid);
            }
            else
            {
              if (!(obj.ToString() == IMVM.SubscribeMode.SM_Unsubscribe.ToString()))
                return;
              this.ReqUnsubscribeOther(this.curContacts.lUid);
            }
          }
          catch
          {
          }
        }));
      }
    }

    public bool bNotDisturb
    {
      get
      {
        return this._bNotDisturb;
      }
      set
      {
        this.Set<bool>("bNotDisturb", ref this._bNotDisturb, value, false);
      }
    }

    /// <summary>
    /// Asks for the opposite of the current do-not-disturb state of the open session.
    /// </summary>
    public RelayCommand<object> notDisturbCmd
    {
      get
      {
        return this._notDisturbCmd ?? (this._notDisturbCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            this.SetMsgNotifySwitch(this.curMsgSession.lId, !this.bNotDisturb);
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// When the toggle was off, it asks for confirmation and then blacklists the open session's
    /// peer. When it was on, it removes the peer from the blacklist without asking.
    /// </summary>
    public RelayCommand<object> blacklistCmd
    {
      get
      {
        return this._blacklistCmd ?? (this._blacklistCmd = new RelayCommand<object>(obj =>
        {
          try
          {
            if (!this.bBlacklistChecked)
            {
              this.ReportClickEvent("mymassage/joininblacklist", "点击/我的消息/加入黑名单");
              MessageBoxReq messageBoxReq = new MessageBoxReq();
              messageBoxReq.MsgText = "加入黑名单后，你将不再收到对方的私信";
              messageBoxReq.IconType = 2;
              messageBoxReq.act += para =>
              {
                if (para == null)
                  return;
                // Cancelling puts the toggle back to off. Confirming leaves it to the reply
                // handler of ReqBlacklistOther.
                if (System.Convert.ToBoolean(para.ToString()))
                  this.ReqBlacklistOther(this.curMsgSession.lId);
                else
                  this.bBlacklistChecked = false;
              };
              Impl.PostMessage(messageBoxReq);
            }
            else
            {
              this.ReportClickEvent("mymassage/removeblacklist", "点击/我的消息/移出黑名单");
              this.ReqCancelBlacklistOther(this.curMsgSession.lId);
            }
          }
          catch
          {
          }
        }));
      }
    }

    public bool bBlacklistChecked
    {
      get
      {
        return this._bBlacklistChecked;
      }
      set
      {
        this.Set<bool>("bBlacklistChecked", ref this._bBlacklistChecked, value, false);
      }
    }

    public bool bBlacklistTips
    {
      get
      {
        return this._bBlacklistTips;
      }
      set
      {
        this.Set<bool>("bBlacklistTips", ref this._bBlacklistTips, value, false);
      }
    }

    /// <summary>
    /// Opens a link from a message in the default browser. Only absolute http or https URIs are
    /// opened; any other text is ignored.
    /// </summary>
    public RelayCommand<object> hyperLinkDetails
    {
      get
      {
        return this._hyperLinkDetails ?? (this._hyperLinkDetails = new RelayCommand<object>(obj =>
        {
          try
          {
            Uri uri;
            if (!Uri.TryCreate(obj.ToString(), UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
              return;
            Process.Start(obj.ToString());
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// The parameter is the uid as text. A value of 0 is ignored, and text that does not parse
    /// throws and is swallowed.
    /// </summary>
    public RelayCommand<object> removeFromBlacklist
    {
      get
      {
        return this._removeFromBlacklist ?? (this._removeFromBlacklist = new RelayCommand<object>(obj =>
        {
          try
          {
            long uid = System.Convert.ToInt64(obj.ToString());
            if (uid == 0L)
              return;
            this.ReportClickEvent("mymassage/blacklist/remove", "点击/我的消息/黑名单/移出");
            this.ReqCancelBlacklistOther(uid);
          }
          catch
          {
          }
        }));
      }
    }

    /// <summary>
    /// The parameter text must parse as a boolean and becomes the stranger view state.
    /// </summary>
    public RelayCommand<object> showStangerView
    {
      get
      {
        return this._showStangerView ?? (this._showStangerView = new RelayCommand<object>(obj =>
        {
          try
          {
            this.ReportClickEvent("mymassage/stranger", "点击/我的消息/陌生人");
            this.bShowStangerView = System.Convert.ToBoolean(obj.ToString());
          }
          catch
          {
          }
        }));
      }
    }

    public ObservableCollection<ContactsItem> vSearchAnchorItem
    {
      get
      {
        return this._vSearchAnchorItem;
      }
      set
      {
        this.Set<ObservableCollection<ContactsItem>>("vSearchAnchorItem", ref this._vSearchAnchorItem, value, false);
      }
    }

    public ObservableCollection<ContactsItem> vSearchUserItem
    {
      get
      {
        return this._vSearchUserItem;
      }
      set
      {
        this.Set<ObservableCollection<ContactsItem>>("vSearchUserItem", ref this._vSearchUserItem, value, false);
      }
    }

    public List<ContactsItem> lsSearchUser
    {
      get
      {
        return this._lsSearchUser;
      }
      set
      {
        this.Set<List<ContactsItem>>("lsSearchUser", ref this._lsSearchUser, value, false);
      }
    }

    /// <summary>
    /// Pulls the official stream on a pool thread with its own sync key. Each reply builds a fresh
    /// session object, merges it with any stored one, publishes it as officialMsg, stores the new
    /// sync key, and calls itself again while bOver is false. The lOfficialUid argument is used for
    /// the first request only, and follow-up calls pass the official id literal.
    /// </summary>
    public void ReqOfficialMsg(long lOfficialUid)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          MsgSessionReq request = new MsgSessionReq();
          request.tUserId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tUserId);
          request.lId = lOfficialUid;
          request.sSyncKey = this._sOfficialSyncKey;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<MsgSessionReq>(request, "huyauserui", "getIMMsgSession");
          tafReq.act = pk =>
          {
            MsgSessionRsp msgSessionRsp = WupHelper.PacketToResp<MsgSessionRsp>(pk);
            if (msgSessionRsp == null)
              return;
            MsgSession tempOfficial = new MsgSession();
            // The unread total is raised on the worker thread, before the merge check below can
            // return early.
            this.iNewMsgTotal += msgSessionRsp.tMsgSession.iNewMsgCount;
            tempOfficial.iMsgShow = msgSessionRsp.tMsgSession.iMsgShow;
            tempOfficial.iNewMsgCount = msgSessionRsp.tMsgSession.iNewMsgCount;
            tempOfficial.iNotifySwitch = msgSessionRsp.tMsgSession.iNotifySwitch;
            tempOfficial.iRelation = msgSessionRsp.tMsgSession.iRelation;
            tempOfficial.iSessionType = msgSessionRsp.tMsgSession.iSessionType;
            tempOfficial.lId = msgSessionRsp.tMsgSession.lId;
            tempOfficial.sIcon = msgSessionRsp.tMsgSession.sIcon;
            tempOfficial.sTitle = msgSessionRsp.tMsgSession.sTitle;
            // Insert(0) reverses the reply's order. For example, reply [a, b] gives [b, a].
            foreach (ZENTERIX.MsgItem msgItem in msgSessionRsp.tMsgSession.vMsgItem)
            {
              Zenterix.IM.ViewModel.MsgItem msgItem1 = new Zenterix.IM.ViewModel.MsgItem();
              msgItem1.lMsgId = msgItem.lMsgId;
              msgItem1.lRcvrUid = msgItem.lRcvrUid;
              msgItem1.lSndrUid = msgItem.lSndrUid;
              msgItem1.iDataType = msgItem.iDataType;
              msgItem1.lTime = msgItem.lTime;
              if (msgItem.iDataType == 0)
                msgItem1.msgComm = WupHelper.ByteToResp<MsgCommType>(msgItem.vData.ToArray());
              else if (1 == msgItem.iDataType)
                msgItem1.msgMomNotify = WupHelper.ByteToResp<MsgMomNotifyType>(msgItem.vData.ToArray());
              else if (2 == msgItem.iDataType)
                msgItem1.sessionNotify = WupHelper.ByteToResp<SessionNotifyType>(msgItem.vData.ToArray());
              tempOfficial.vMsgItem.Insert(0, msgItem1);
            }
            // When the session exists and the reply has no items, the handler returns here. The
            // UI, the sync key and the follow-up request are then all skipped.
            if (this.dictMsgSession.ContainsKey(tempOfficial.lId))
            {
              if (msgSessionRsp.tMsgSession.vMsgItem.Count > 0)
              {
                // Copies the stored items and inserts each new item at index 0. Stored [x, y] and
                // new [b, a] give [b, x, y], then [a, b, x, y], so the reply's order comes back
                // ahead of the stored items.
                ObservableCollection<Zenterix.IM.ViewModel.MsgItem> observableCollection = new ObservableCollection<Zenterix.IM.ViewModel.MsgItem>((IEnumerable<Zenterix.IM.ViewModel.MsgItem>) this.dictMsgSession[tempOfficial.lId].vMsgItem);
                foreach (Zenterix.IM.ViewModel.MsgItem msgItem in tempOfficial.vMsgItem)
                  observableCollection.Insert(0, msgItem);
                tempOfficial.vMsgItem = observableCollection;
                this.dictMsgSession[tempOfficial.lId] = tempOfficial;
              }
              else
                return;
            }
            else
              this.dictMsgSession.Add(tempOfficial.lId, tempOfficial);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
              try
              {
                this.officialMsg = tempOfficial;
                if (tempOfficial.vMsgItem.Count > 0)
                {
                  // The latest id, time and preview are read from the last item of the merged
                  // list.
                  int iItemIndex = this.officialMsg.vMsgItem.Count;
                  this.officialMsg.lLatestMsgId = this.officialMsg.vMsgItem[iItemIndex - 1].lMsgId;
                  this.officialMsg.lRecentMsgTime = this.officialMsg.vMsgItem[iItemIndex - 1].lTime;
                  MsgCommType msgComm = this.officialMsg.vMsgItem[iItemIndex - 1].msgComm;
                  // The preview uses the title when it is non-empty and the body otherwise.
                  this.officialMsg.sRecentMsg = msgComm.sTitle.Length > 0 ? msgComm.sTitle : msgComm.sBody;
                }
              }
              catch
              {
              }
            });
            // Storing the key before recursing makes the follow-up request continue after this
            // reply.
            this._sOfficialSyncKey = msgSessionRsp.sSyncKey;
            if (!msgSessionRsp.bOver)
              this.ReqOfficialMsg(1749441550L);
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Same flow as ReqOfficialMsg, with its own sync key and the systemMsg slot, and with the
    /// system id literal on follow-up calls.
    /// </summary>
    public void ReqSystemMsg(long lSysUid)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          MsgSessionReq request = new MsgSessionReq();
          request.tUserId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tUserId);
          request.lId = lSysUid;
          request.sSyncKey = this._sSystemSyncKey;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<MsgSessionReq>(request, "huyauserui", "getIMMsgSession");
          tafReq.act = pk =>
          {
            MsgSessionRsp msgSessionRsp = WupHelper.PacketToResp<MsgSessionRsp>(pk);
            if (msgSessionRsp == null)
              return;
            MsgSession tempSystem = new MsgSession();
            this.iNewMsgTotal += msgSessionRsp.tMsgSession.iNewMsgCount;
            tempSystem.iMsgShow = msgSessionRsp.tMsgSession.iMsgShow;
            tempSystem.iNewMsgCount = msgSessionRsp.tMsgSession.iNewMsgCount;
            tempSystem.iNotifySwitch = msgSessionRsp.tMsgSession.iNotifySwitch;
            tempSystem.iRelation = msgSessionRsp.tMsgSession.iRelation;
            tempSystem.iSessionType = msgSessionRsp.tMsgSession.iSessionType;
            tempSystem.lId = msgSessionRsp.tMsgSession.lId;
            tempSystem.sIcon = msgSessionRsp.tMsgSession.sIcon;
            tempSystem.sTitle = msgSessionRsp.tMsgSession.sTitle;
            foreach (ZENTERIX.MsgItem msgItem in msgSessionRsp.tMsgSession.vMsgItem)
            {
              Zenterix.IM.ViewModel.MsgItem msgItem1 = new Zenterix.IM.ViewModel.MsgItem();
              msgItem1.lMsgId = msgItem.lMsgId;
              msgItem1.lRcvrUid = msgItem.lRcvrUid;
              msgItem1.lSndrUid = msgItem.lSndrUid;
              msgItem1.iDataType = msgItem.iDataType;
              msgItem1.lTime = msgItem.lTime;
              if (msgItem.iDataType == 0)
                msgItem1.msgComm = WupHelper.ByteToResp<MsgCommType>(msgItem.vData.ToArray());
              else if (1 == msgItem.iDataType)
                msgItem1.msgMomNotify = WupHelper.ByteToResp<MsgMomNotifyType>(msgItem.vData.ToArray());
              else if (2 == msgItem.iDataType)
                msgItem1.sessionNotify = WupHelper.ByteToResp<SessionNotifyType>(msgItem.vData.ToArray());
              tempSystem.vMsgItem.Insert(0, msgItem1);
            }
            if (this.dictMsgSession.ContainsKey(tempSystem.lId))
            {
              if (msgSessionRsp.tMsgSession.vMsgItem.Count > 0)
              {
                ObservableCollection<Zenterix.IM.ViewModel.MsgItem> observableCollection = new ObservableCollection<Zenterix.IM.ViewModel.MsgItem>((IEnumerable<Zenterix.IM.ViewModel.MsgItem>) this.dictMsgSession[tempSystem.lId].vMsgItem);
                foreach (Zenterix.IM.ViewModel.MsgItem msgItem in tempSystem.vMsgItem)
                  observableCollection.Insert(0, msgItem);
                tempSystem.vMsgItem = observableCollection;
                this.dictMsgSession[tempSystem.lId] = tempSystem;
              }
              else
                return;
            }
            else
              this.dictMsgSession.Add(tempSystem.lId, tempSystem);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
              try
              {
                this.systemMsg = tempSystem;
                if (tempSystem.vMsgItem.Count > 0)
                {
                  int iItemIndex = this.systemMsg.vMsgItem.Count;
                  this.systemMsg.lLatestMsgId = this.systemMsg.vMsgItem[iItemIndex - 1].lMsgId;
                  this.systemMsg.lRecentMsgTime = this.systemMsg.vMsgItem[iItemIndex - 1].lTime;
                  MsgCommType msgComm = this.systemMsg.vMsgItem[iItemIndex - 1].msgComm;
                  this.systemMsg.sRecentMsg = msgComm.sTitle.Length > 0 ? msgComm.sTitle : msgComm.sBody;
                }
              }
              catch
              {
              }
            });
            this._sSystemSyncKey = msgSessionRsp.sSyncKey;
            if (!msgSessionRsp.bOver)
              this.ReqSystemMsg(1749462776L);
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Pulls the conversation history on a pool thread with the shared sync key. The first
    /// non-empty reply rebuilds the friend and stranger lists from scratch. Later replies merge
    /// only sessions that changed. The new sync key is stored and the method calls itself while
    /// bOver is false.
    /// </summary>
    public void ReqMsgHistory()
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          MsgHistoryReq request = new MsgHistoryReq();
          request.sSyncKey = this._sSyncKey;
          request.tUserId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tUserId);
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<MsgHistoryReq>(request, "huyauserui", "getIMMsgHistory");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            try
            {
              MsgHistoryRsp msgHistoryRsp = WupHelper.PacketToResp<MsgHistoryRsp>(pk);
              if (msgHistoryRsp == null)
                return;
              if (msgHistoryRsp.vMsgSession.Count > 0)
              {
                // On the first pull, the lists are built in local collections and swapped in on
                // the UI thread at the end.
                if (this._bFirstPullMsg)
                {
                  ObservableCollection<MsgSession> vFriendMsg = new ObservableCollection<MsgSession>();
                  ObservableCollection<MsgSession> vStrangerMsg = new ObservableCollection<MsgSession>();
                  MsgSession msStrangerTmp = new MsgSession();
                  // The total is rebuilt from the reply alone. The official and system pulls add
                  // their counts separately.
                  this.iNewMsgTotal = 0;
                  foreach (ZENTERIX.MsgSession msgSession in msgHistoryRsp.vMsgSession)
                  {
                    // Sessions with the official or system id are skipped, since ReqOfficialMsg
                    // and ReqSystemMsg fill those.
                    if (msgSession.lId != 1749441550L && msgSession.lId != 1749462776L)
                    {
                      this.iNewMsgTotal += msgSession.iNewMsgCount;
                      MsgSession msgSession1 = new MsgSession();
                      msgSession1.lId = msgSession.lId;
                      msgSession1.sTitle = msgSession.sTitle;
                      this.Log(string.Format("[IM]avatar: {0}", msgSession.sIcon));
                      // Icons that are not absolute well-formed URIs fall back to the bundled
                      // default avatar.
                      msgSession1.sIcon = Uri.IsWellFormedUriString(msgSession.sIcon, UriKind.Absolute) ? msgSession.sIcon : "/Zenterix.IM;Component/Resources/defaultAvatar.png";
                      msgSession1.iMsgShow = msgSession.iMsgShow;
                      msgSession1.iNewMsgCount = msgSession.iNewMsgCount;
                      msgSession1.iSessionType = msgSession.iSessionType;
                      msgSession1.iNotifySwitch = msgSession.iNotifySwitch;
                      msgSession1.iRelation = msgSession.iRelation;
                      // The unread badge shows only when there is unread mail and the session is
                      // not muted.
                      if (msgSession1.iNewMsgCount > 0 && msgSession1.iNotifySwitch == 0)
                      {
                        msgSession1.visiNewMsg = Visibility.Visible;
                      }
                      // lastMsgTime holds the previous message time. It starts at 0, so the first message
                      // always gets a time label. Later ones get one only after a 10-minute gap.
                      long lastMsgTime = 0;
                      foreach (ZENTERIX.MsgItem msgItem in msgSession.vMsgItem)
                      {
                        Zenterix.IM.ViewModel.MsgItem msgItem1 = new Zenterix.IM.ViewModel.MsgItem();
                        msgItem1.lMsgId = msgItem.lMsgId;
                        msgItem1.lRcvrUid = msgItem.lRcvrUid;
                        msgItem1.lSndrUid = msgItem.lSndrUid;
                        msgItem1.iDataType = msgItem.iDataType;
                        msgItem1.lTime = msgItem.lTime;
                        if (msgItem1.lTime - lastMsgTime >= 600000L)
                          msgItem1.bShowTime = true;
                        lastMsgTime = msgItem1.lTime;
                        // The session keeps the largest time and message id seen among its items.
                        msgSession1.lRecentMsgTime = (msgSession1.lRecentMsgTime > msgItem.lTime ? msgSession1.lRecentMsgTime : msgItem.lTime);
                        msgSession1.lLatestMsgId = (msgSession1.lLatestMsgId > msgItem.lMsgId ? msgSession1.lLatestMsgId : msgItem.lMsgId);
                        if (msgItem.iDataType == 0)
                          msgItem1.msgComm = WupHelper.ByteToResp<MsgCommType>(msgItem.vData.ToArray());
                        else if (1 == msgItem.iDataType)
                          msgItem1.msgMomNotify = WupHelper.ByteToResp<MsgMomNotifyType>(msgItem.vData.ToArray());
                        else if (2 == msgItem.iDataType)
                          msgItem1.sessionNotify = WupHelper.ByteToResp<SessionNotifyType>(msgItem.vData.ToArray());
                        msgSession1.vMsgItem.Add(msgItem1);
                      }
                      // The preview uses the last common message. When the last item is a session
                      // notice (type 2) and there are at least two items, the one before it is
                      // used instead.
                      if (msgSession.vMsgItem.Count > 0)
                      {
                        if (msgSession1.vMsgItem[msgSession1.vMsgItem.Count - 1].iDataType == 0)
                        {
                          MsgCommType msgComm = msgSession1.vMsgItem[msgSession1.vMsgItem.Count - 1].msgComm;
                          msgSession1.sRecentMsg = msgComm.sTitle.Length > 0 ? msgComm.sTitle : msgComm.sBody;
                        }
                        else if (2 == msgSession1.vMsgItem[msgSession1.vMsgItem.Count - 1].iDataType && msgSession1.vMsgItem.Count >= 2)
                        {
                          MsgCommType msgComm = msgSession1.vMsgItem[msgSession1.vMsgItem.Count - 2].msgComm;
                          msgSession1.sRecentMsg = msgComm.sTitle.Length > 0 ? msgComm.sTitle : msgComm.sBody;
                        }
                      }
                      this.dictMsgSession.Add(msgSession.lId, msgSession1);
                      // Sessions with relation bit 1 clear are strangers. Each adds its unread
                      // count to the aggregate row, and its time and preview overwrite the row's,
                      // so the last stranger in the reply wins until the block below runs.
                      if ((msgSession.iRelation & 1) == 0)
                      {
                        if (!this.dictStrangerMsgSession.ContainsKey(msgSession.lId))
                        {
                          vStrangerMsg.Add(msgSession1);
                          this.dictStrangerMsgSession.Add(msgSession1.lId, msgSession1);
                        }
                        msStrangerTmp.iNewMsgCount += msgSession1.iNewMsgCount;
                        msStrangerTmp.lRecentMsgTime = msgSession1.lRecentMsgTime;
                        msStrangerTmp.sRecentMsg = msgSession1.sRecentMsg;
                        msStrangerTmp.bResend = false;
                      }
                      else
                        vFriendMsg.Add(msgSession1);
                    }
                  }
                  // The aggregate preview is finally taken from the first stranger and prefixed
                  // with the marker for the user's own message or with the peer's title. For
                  // example, title "Ann" and preview "hi" give "Ann: hi".
                  if (vStrangerMsg.Count > 0)
                  {
                    MsgSession msgSession = vStrangerMsg[0];
                    int count = msgSession.vMsgItem.Count;
                    if (count > 0)
                    {
                      Zenterix.IM.ViewModel.MsgItem msgItem = msgSession.vMsgItem[count - 1];
                      UserId id = new UserId();
                      Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(id);
                      msStrangerTmp.lRecentMsgTime = msgSession.lRecentMsgTime;
                      // The sender of the session's last item is compared with the logged-in uid
                      // to pick the prefix.
                      if (msgItem.lSndrUid == id.lUid)
                        msStrangerTmp.sRecentMsg = "我: " + msgSession.sRecentMsg;
                      else
                        msStrangerTmp.sRecentMsg = msgSession.sTitle + ": " + msgSession.sRecentMsg;
                    }
                  }
                  // The flag flips before the UI update is queued, so a reply arriving meanwhile
                  // takes the merge path.
                  this._bFirstPullMsg = false;
                  DispatcherHelper.CheckBeginInvokeOnUI(() =>
                  {
                    try
                    {
                      this.vFriendMsgSession = vFriendMsg;
                      this.vStrangerMsgSession = vStrangerMsg;
                      this.strangerMsg = msStrangerTmp;
                    }
                    catch
                    {
                    }
                  });
                }
                else
                {
                  // Merge path. Only sessions with new mail or muted sessions are considered.
                  // Their new items are appended to the stored history, and the results are
                  // applied together on the UI thread.
                  List<MsgSession> lstMsgNew = new List<MsgSession>();
                  MsgSession msStrangerTmp = new MsgSession();
                  bool bNewStrangerMsg = false;
                  foreach (ZENTERIX.MsgSession msgSession1 in msgHistoryRsp.vMsgSession)
                  {
                    if (msgSession1.iNewMsgCount != 0 || msgSession1.iNotifySwitch != 0)
                    {
                      this.iNewMsgTotal += msgSession1.iNewMsgCount;
                      MsgSession msgSession2 = new MsgSession();
                      msgSession2.lId = msgSession1.lId;
                      msgSession2.sTitle = msgSession1.sTitle;
                      msgSession2.sIcon = Uri.IsWellFormedUriString(msgSession1.sIcon, UriKind.Absolute) ? msgSession1.sIcon : "/Zenterix.IM;Component/Resources/defaultAvatar.png";
                      msgSession2.iMsgShow = msgSession1.iMsgShow;
                      msgSession2.iSessionType = msgSession1.iSessionType;
                      msgSession2.iNotifySwitch = msgSession1.iNotifySwitch;
                      msgSession2.iRelation = msgSession1.iRelation;
                      // When the session is open in the chat or official pane, its new mail counts
                      // as read at once. Its count is removed from the total and from the stranger
                      // row, and it keeps a count of 0.
                      if (msgSession2.lId == this.curMsgSession.lId && (this.eMsgMode == IMVM.MsgMode.MM_Normal || this.eMsgMode == IMVM.MsgMode.MM_Official))
                      {
                        this.iNewMsgTotal -= msgSession1.iNewMsgCount;
                        if ((msgSession2.iRelation & 1) == 0)
                          this.strangerMsg.iNewMsgCount -= msgSession2.iNewMsgCount;
                        msgSession2.iNewMsgCount = 0;
                        msgSession2.bChecked = true;
                      }
                      else
                        msgSession2.iNewMsgCount = msgSession1.iNewMsgCount;
                      if (msgSession2.iNewMsgCount > 0 && msgSession2.iNotifySwitch == 0)
                      {
                        msgSession2.visiNewMsg = Visibility.Visible;
                      }
                      // Items already in the open session are skipped, and so are the user's own
                      // messages, which ReqSendMsg has already added locally.
                      foreach (ZENTERIX.MsgItem msgItem1 in msgSession1.vMsgItem)
                      {
                        bool alreadyShown = false;
                        foreach (Zenterix.IM.ViewModel.MsgItem msgItem2 in this.curMsgSession.vMsgItem)
                        {
                          if (msgItem2.lMsgId == msgItem1.lMsgId)
                          {
                            alreadyShown = true;
                            break;
                          }
                        }
                        if (!alreadyShown && msgItem1.lSndrUid != request.tUserId.lUid)
                        {
                          Zenterix.IM.ViewModel.MsgItem msgItem3 = new Zenterix.IM.ViewModel.MsgItem();
                          msgItem3.lMsgId = msgItem1.lMsgId;
                          msgItem3.lRcvrUid = msgItem1.lRcvrUid;
                          msgItem3.lSndrUid = msgItem1.lSndrUid;
                          msgItem3.iDataType = msgItem1.iDataType;
                          msgItem3.lTime = msgItem1.lTime;
                          msgSession2.lRecentMsgTime = (msgSession2.lRecentMsgTime > msgItem1.lTime ? msgSession2.lRecentMsgTime : msgItem1.lTime);
                          msgSession2.lLatestMsgId = (msgSession2.lLatestMsgId > msgItem1.lMsgId ? msgSession2.lLatestMsgId : msgItem1.lMsgId);
                          if (msgItem1.iDataType == 0)
                            msgItem3.msgComm = WupHelper.ByteToResp<MsgCommType>(msgItem1.vData.ToArray());
                          else if (1 == msgItem1.iDataType)
                            msgItem3.msgMomNotify = WupHelper.ByteToResp<MsgMomNotifyType>(msgItem1.vData.ToArray());
                          else if (2 == msgItem1.iDataType)
                            msgItem3.sessionNotify = WupHelper.ByteToResp<SessionNotifyType>(msgItem1.vData.ToArray());
                          msgSession2.vMsgItem.Add(msgItem3);
                        }
                      }
                      // A changed session with no new items left after filtering is not applied at
                      // all.
                      if (msgSession2.vMsgItem.Count > 0)
                      {
                        if (msgSession2.vMsgItem[msgSession2.vMsgItem.Count - 1].iDataType == 0)
                        {
                          MsgCommType msgComm = msgSession2.vMsgItem[msgSession2.vMsgItem.Count - 1].msgComm;
                          msgSession2.sRecentMsg = msgComm.sTitle.Length > 0 ? msgComm.sTitle : msgComm.sBody;
                        }
                        else if (2 == msgSession2.vMsgItem[msgSession2.vMsgItem.Count - 1].iDataType && msgSession2.vMsgItem.Count >= 2)
                        {
                          MsgCommType msgComm = msgSession2.vMsgItem[msgSession2.vMsgItem.Count - 2].msgComm;
                          msgSession2.sRecentMsg = msgComm.sTitle.Length > 0 ? msgComm.sTitle : msgComm.sBody;
                        }
                        // For friend or anchor type sessions that are strangers, the aggregate row
                        // object itself is edited in place. Its count grows, and its time and
                        // preview are replaced by this session's.
                        if (msgSession1.iSessionType == 0 || 2 == msgSession1.iSessionType)
                        {
                          if ((msgSession1.iRelation & 1) == 0)
                          {
                            msStrangerTmp = this.strangerMsg;
                            int spaceIndex = msStrangerTmp.sRecentMsg.IndexOf(" ");
                            if (spaceIndex != -1)
                              msStrangerTmp.sRecentMsg = msStrangerTmp.sRecentMsg.Substring(spaceIndex + 1);
                            msStrangerTmp.iNewMsgCount += msgSession2.iNewMsgCount;
                            msStrangerTmp.lRecentMsgTime = msgSession2.lRecentMsgTime;
                            msStrangerTmp.sRecentMsg = msgSession2.sRecentMsg;
                            msStrangerTmp.bResend = false;
                            bNewStrangerMsg = true;
                          }
                        }
                        // The stored items come first, followed by the new ones, and the stored
                        // unread count is added to the new one.
                        if (this.dictMsgSession.ContainsKey(msgSession1.lId))
                        {
                          ObservableCollection<Zenterix.IM.ViewModel.MsgItem> observableCollection = new ObservableCollection<Zenterix.IM.ViewModel.MsgItem>((IEnumerable<Zenterix.IM.ViewModel.MsgItem>) this.dictMsgSession[msgSession1.lId].vMsgItem);
                          foreach (Zenterix.IM.ViewModel.MsgItem msgItem in msgSession2.vMsgItem)
                            observableCollection.Add(msgItem);
                          msgSession2.vMsgItem = observableCollection;
                          msgSession2.iNewMsgCount += this.dictMsgSession[msgSession1.lId].iNewMsgCount;
                        }
                        lstMsgNew.Add(msgSession2);
                      }
                    }
                  }
                  // Applies the merged sessions. Known ones replace their rows at the top of their
                  // list or the official/system slot. Unknown ones are inserted at the top. An
                  // unknown session of another type only logs an error; it is still recorded.
                  DispatcherHelper.CheckBeginInvokeOnUI(() =>
                  {
                    try
                    {
                      foreach (MsgSession msgSession in lstMsgNew)
                      {
                        if (this.dictMsgSession.ContainsKey(msgSession.lId))
                        {
                          // The literal session types 0, 1 and 2 match the SessionType enum
                          // values.
                          switch (msgSession.iSessionType)
                          {
                            case 0:
                            case 2:
                              if ((msgSession.iRelation & 1) == 0)
                              {
                                // A stranger session is moved only if it is already in the
                                // stranger dictionary.
                                if (this.dictStrangerMsgSession.ContainsKey(msgSession.lId))
                                {
                                  this.vStrangerMsgSession.Remove(this.dictMsgSession[msgSession.lId]);
                                  this.vStrangerMsgSession.Insert(0, msgSession);
                                  this.dictStrangerMsgSession[msgSession.lId] = msgSession;
                                }
                              }
                              else
                              {
                                this.vFriendMsgSession.Remove(this.dictMsgSession[msgSession.lId]);
                                this.vFriendMsgSession.Insert(0, msgSession);
                              }
                              break;
                            case 1:
                              if (msgSession.lId == 1749462776L)
                              {
                                this.systemMsg = msgSession;
                                break;
                              }
                              if (msgSession.lId == 1749441550L)
                              {
                                this.officialMsg = msgSession;
                                break;
                              }
                              break;
                          }
                          // When the changed session is open, it is redrawn from its first page,
                          // marked read up to its newest id, and scrolled.
                          if (msgSession.lId == this.curMsgSession.lId)
                          {
                            this.curMsgSession = msgSession;
                            this.vMsgItemToShow.Clear();
                            this.DumpFixedMsg(this.curMsgSession, this.vMsgItemToShow);
                            this.ReqReadMsg(msgSession.lId, this.curMsgSession.lLatestMsgId);
                            if (msgSession.iSessionType == 1)
                            {
                              if (this.OfficialMsgScroll != null)
                                this.OfficialMsgScroll();
                            }
                            else
                            {
                              if (this.NormalMsgScroll != null)
                                this.NormalMsgScroll();
                            }
                          }
                          // The dictionary entry is replaced last, so the Remove calls above still
                          // find the old row object.
                          this.dictMsgSession[msgSession.lId] = msgSession;
                        }
                        else
                        {
                          switch (msgSession.iSessionType)
                          {
                            case 0:
                            case 2:
                              if ((msgSession.iRelation & 1) == 0)
                              {
                                this.vStrangerMsgSession.Insert(0, msgSession);
                                this.dictStrangerMsgSession.Add(msgSession.lId, msgSession);
                                break;
                              }
                              this.vFriendMsgSession.Insert(0, msgSession);
                              break;
                            default:
                              this.Log(string.Format("[IM]Error, 原会话列表里居然没有系统消息", new object[0]));
                              break;
                          }
                          this.dictMsgSession.Add(msgSession.lId, msgSession);
                        }
                      }
                      // The stranger row's preview is prefixed with the title of the top stranger,
                      // and the row is republished so bindings see it.
                      if (this.vStrangerMsgSession.Count > 0 && bNewStrangerMsg)
                      {
                        MsgSession msgSession = this.vStrangerMsgSession[0];
                        int count = msgSession.vMsgItem.Count;
                        if (count > 0)
                        {
                          msStrangerTmp.sRecentMsg = msgSession.sTitle + ": " + msStrangerTmp.sRecentMsg;
                          this.strangerMsg = msStrangerTmp;
                        }
                      }
                    }
                    catch
                    {
                    }
                  });
                }
              }
              // Empty replies still move the sync key on, so the next push continues from here.
              this._sSyncKey = msgHistoryRsp.sSyncKey;
              if (!msgHistoryRsp.bOver)
                this.ReqMsgHistory();
            }
            catch
            {
            }
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Sends text to the open session. Empty text only shows a tip for about 2.5 seconds. Otherwise
    /// a local item is built from the local clock and sent with the current client id. On reply,
    /// the item is added to the session and the chat is redrawn. A failed send marks the item for
    /// resend and appends the server's error text as a notice.
    /// </summary>
    public void ReqSendMsg(string strMsg)
    {
      try
      {
        if (strMsg == "")
        {
          this._tipsTimer.Start();
          DispatcherHelper.CheckBeginInvokeOnUI(() =>
          {
            this.sTips = "输入内容不可为空";
            this.bShowBlankTips = true;
          });
        }
        else
          ThreadPool.QueueUserWorkItem(state =>
          {
            this.ReportClickEvent("mymassage/sendwords", "点击/我的消息/发送消息");
            MsgSendReq request = new MsgSendReq();
            request.tUserId = new UserId();
            Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tUserId);
            request.lRcvrUid = this.curMsgSession.lId;
            request.iDataType = 0;
            MsgCommType msg = new MsgCommType();
            msg.sBody = strMsg;
            // The text is wrapped in a MsgCommType and serialized into the request body as message
            // type 0.
            request.vData = Enumerable.ToList<byte>((IEnumerable<byte>) WupHelper.RespToBytes<MsgCommType>(msg));
            // The reply is matched to this request through _lMsgId, which is read again when the
            // reply arrives.
            request.lClientMsgId = this._lMsgId;
            Zenterix.IM.ViewModel.MsgItem sendingItem = new Zenterix.IM.ViewModel.MsgItem();
            sendingItem.lMsgId = this._lMsgId;
            sendingItem.iDataType = request.iDataType;
            sendingItem.lRcvrUid = request.lRcvrUid;
            sendingItem.lSndrUid = request.tUserId.lUid;
            sendingItem.msgComm.sBody = strMsg;

            DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            sendingItem.lTime = (DateTime.Now.Ticks - dateTime.Ticks) / 10000L;
            // The time label is shown when ten minutes (600000 ms) or more have passed since the
            // session's latest message.
            if (sendingItem.lTime - this.curMsgSession.lRecentMsgTime >= 600000L)
              sendingItem.bShowTime = true;
            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket<MsgSendReq>(request, "huyauserui", "sendIMMsg");
            tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
            tafReq.act = pk =>
            {
              try
              {
                MsgSendRsp rsp = new MsgSendRsp();
                int nRet = WupHelper.PacketToResp<MsgSendRsp>(pk, out rsp);
                // A non-zero return code marks both the item and the session for resend.
                sendingItem.bResend = this.curMsgSession.bResend = nRet != 0;
                if (nRet == 0)
                {
                  if (rsp.lClientMsgId == this._lMsgId)
                  {
                    // With iOptStatus 1, a dialog asks the user to bind a phone. The item is still
                    // appended below.
                    if (1 == rsp.iOptStatus)
                    {
                      this.MessageBox("立即绑定", "以后再说", "绑定手机才能发送私信哦~", "http://i.zenterix.example/");
                    }
                    else
                    {
                      ZENTERIX.MsgItem tMsgItem = rsp.tMsgItem;
                      // When the server returns the stored item, its time and id replace the local
                      // ones, so later de-duplication by id matches.
                      if (tMsgItem.vData.Count > 0)
                      {
                        sendingItem.lTime = tMsgItem.lTime;
                        sendingItem.lMsgId = tMsgItem.lMsgId;
                      }
                    }
                  }
                  else
                  {
                    // A reply for another client id is only logged. The item is not shown and the
                    // id does not advance.
                    this.Log(string.Format("[IM] send msg rsp.lClientMsgId:{0}, _lMsgId:{1}", rsp.lClientMsgId, this._lMsgId));
                    return;
                  }
                }
                else
                {
                  // Return code 927 with iOptStatus 1 shows the bind dialog with the server's text
                  // and stops without adding the item.
                  if (927 == nRet && 1 == rsp.iOptStatus)
                  {
                    this.MessageBox("立即绑定", "以后再说", rsp.sErrMsg, "http://i.zenterix.example/");
                    return;
                  }

                  this.Log("[IM] error msg:" + rsp.sErrMsg);
                }
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                  try
                  {
                    this.sInputText = "";
                    this.curMsgSession.vMsgItem.Add(sendingItem);
                    this.curMsgSession.sRecentMsg = sendingItem.msgComm.sBody;
                    this.curMsgSession.lRecentMsgTime = sendingItem.lTime;
                    // The stranger row is updated only when the open session is a stranger and the
                    // stranger view is showing.
                    if ((this.curMsgSession.iRelation & 1) == 0 && this.bShowStangerView)
                    {
                      this.strangerMsg.lRecentMsgTime = this.curMsgSession.lRecentMsgTime;
                      this.strangerMsg.sRecentMsg = "我: " + this.curMsgSession.sRecentMsg;
                      this.strangerMsg.bResend = sendingItem.bResend;
                    }
                    if (nRet != 0 && rsp.sErrMsg.Length > 0)
                    {
                      Zenterix.IM.ViewModel.MsgItem msgItem = new Zenterix.IM.ViewModel.MsgItem();
                      msgItem.iDataType = 2;
                      msgItem.sessionNotify.sBody = rsp.sErrMsg;
                      this.curMsgSession.vMsgItem.Add(msgItem);
                    }
                    this.vMsgItemToShow.Clear();
                    this.DumpFixedMsg(this.curMsgSession, this.vMsgItemToShow);
                    if (this.NormalMsgScroll != null)
                      this.NormalMsgScroll();
                  }
                  catch
                  {
                  }
                });
                // The id advances after the UI update has been queued, ready for the next message.
                this._lMsgId = this._lMsgId + 1L;
              }
              catch
              {
              }
            };
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
          });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Loads the next contacts page for the relation given (3 by default) and appends the new rows.
    /// Once the server reports no more pages, later calls return at once.
    /// </summary>
    public void ReqRelationList(int iRelation = 3)
    {
      try
      {
        if (!this.bMoreContacts)
          return;
        ThreadPool.QueueUserWorkItem(state =>
        {
          RelationListExReq request = new RelationListExReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          request.lUid = request.tId.lUid;
          request.iRelation = iRelation;
          request.iPage = this._iPageContacts;
          ObservableCollection<ContactsItem> collecContacts = new ObservableCollection<ContactsItem>();
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<RelationListExReq>(request, "huyauserui", "getRelationListEx");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            try
            {
              RelationListExRsp relationListExRsp = WupHelper.PacketToResp<RelationListExRsp>(pk);
              if (relationListExRsp == null)
                return;
              foreach (RelationItem vItem in relationListExRsp.vItems)
              {
                // Uids already listed are skipped, so repeated pages do not add duplicates.
                if (!this.dictContacts.ContainsKey(vItem.lUid))
                {
                  ContactsItem contactsItem = new ContactsItem();
                  contactsItem.bSubscribe = (vItem.iRelation & 1) != 0;
                  contactsItem.lUid = vItem.lUid;
                  UserProfile userProfile;
                  // A row with no matching profile in the reply is logged and dropped. Since it is
                  // not recorded, a later page may add it.
                  if (relationListExRsp.mUserProfile.TryGetValue(contactsItem.lUid, out userProfile))
                  {
                    contactsItem.iLevel = userProfile.tPresenterBase.iIsPresenter == 1 ? userProfile.tPresenterBase.iPresenterLevel : userProfile.tUserBase.iUserLevel;
                    contactsItem.sNick = userProfile.tPresenterBase.sPresenterName.Length > 0 ? userProfile.tPresenterBase.sPresenterName : userProfile.tUserBase.sNickName;
                    contactsItem.sSign = userProfile.tUserBase.sSign;
                    contactsItem.sAvatar = Uri.IsWellFormedUriString(userProfile.tUserBase.sAvatarUrl, UriKind.Absolute) ? userProfile.tUserBase.sAvatarUrl : "/Zenterix.IM;Component/Resources/defaultAvatar.png";
                    contactsItem.sLocation = userProfile.tUserBase.sArea + " " + userProfile.tUserBase.sLocation;
                    contactsItem.iFansNum = userProfile.tUserBase.iSubscribedCount;
                    collecContacts.Add(contactsItem);
                    this.dictContacts.Add(vItem.lUid, contactsItem);
                  }
                  else
                    this.Log(string.Format("[IM]getRelation relation list UserProfile doesn't contain {0}", contactsItem.lUid));
                }
              }
              // Only iHasMore == 1 advances the page. Any other value ends paging until Clear.
              if (1 == relationListExRsp.iHasMore)
                ++this._iPageContacts;
              else
                this.bMoreContacts = false;
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                try
                {
                  foreach (ContactsItem contactsItem in collecContacts)
                    this.vContactsItem.Add(contactsItem);
                }
                catch
                {
                }
              });
            }
            catch
            {
            }
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Loads the next blacklist page, relation 4, in the same way as ReqRelationList and appends
    /// new rows to vBlacklistItem.
    /// </summary>
    public void ReqBlacklist()
    {
      try
      {
        if (!this.bMoreBlacklist)
          return;
        ThreadPool.QueueUserWorkItem(state =>
        {
          RelationListExReq request = new RelationListExReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          request.lUid = request.tId.lUid;
          request.iRelation = 4;
          request.iPage = this._iPageBlacklist;
          ObservableCollection<BlacklistItem> blacklist = new ObservableCollection<BlacklistItem>();
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<RelationListExReq>(request, "huyauserui", "getRelationListEx");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            try
            {
              RelationListExRsp relationListExRsp = WupHelper.PacketToResp<RelationListExRsp>(pk);
              if (relationListExRsp == null)
                return;
              foreach (RelationItem vItem in relationListExRsp.vItems)
              {
                if (!this.dictBlacklist.ContainsKey(vItem.lUid))
                {
                  BlacklistItem blacklistItem = new BlacklistItem();
                  blacklistItem.lUid = vItem.lUid;
                  UserProfile userProfile;
                  if (relationListExRsp.mUserProfile.TryGetValue(blacklistItem.lUid, out userProfile))
                  {
                    blacklistItem.sNick = userProfile.tPresenterBase.sPresenterName.Length > 0 ? userProfile.tPresenterBase.sPresenterName : userProfile.tUserBase.sNickName;
                    blacklistItem.sAvatar = Uri.IsWellFormedUriString(userProfile.tUserBase.sAvatarUrl, UriKind.Absolute) ? userProfile.tUserBase.sAvatarUrl : "/Zenterix.IM;Component/Resources/defaultAvatar.png";
                    blacklist.Add(blacklistItem);
                    this.dictBlacklist[blacklistItem.lUid] = blacklistItem;
                  }
                  else
                    this.Log(string.Format("[IM] ReqBlacklist relation list UserProfile doesn't contain {0}", blacklistItem.lUid));
                }
              }
              if (1 == relationListExRsp.iHasMore)
                ++this._iPageBlacklist;
              else
                this.bMoreBlacklist = false;
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                try
                {
                  foreach (BlacklistItem blacklistItem in blacklist)
                    this.vBlacklistItem.Add(blacklistItem);
                }
                catch
                {
                }
              });
            }
            catch
            {
            }
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Runs the search for the active tab. bScroll is true when the view asks for the next page of
    /// the same keyword.
    /// </summary>
    public void ReqSearch(string strKeyword, bool bScroll = false)
    {
      try
      {
        this.ReportClickEvent("mymassage/search", "点击/我的消息/搜索");
        if (IMVM.SearchTabMode.STM_Anchor == this.eSearchTabMode)
          this.ReqSearchAnchor(strKeyword, bScroll);
        else if (IMVM.SearchTabMode.STM_User == this.eSearchTabMode)
          this.ReqSearchUser(strKeyword, bScroll);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Anchor search with pages numbered from 1. A new keyword starts at page 1. The same keyword
    /// without scrolling does nothing, and scrolling advances the page until past the last page.
    /// Each reply replaces the shown results rather than adding to them.
    /// </summary>
    private void ReqSearchAnchor(string strKeyword, bool bScroll)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          if (this._strAnchorKeyword != strKeyword)
          {
            this._strAnchorKeyword = strKeyword;
            this._iAnchorSearchPageNum = 1;
          }
          else if (bScroll)
          {
            ++this._iAnchorSearchPageNum;
            // The last page is the total divided by 15, rounded up. For a total of 31: 31 / 15 = 2
            // plus 1 for the remainder gives 3, so scrolling to page 4 returns.
            if (this._iAnchorSearchPageNum > 0 && this._iAnchorSearchTotal != -1 && this._iAnchorSearchPageNum > this._iAnchorSearchTotal / 15 + (this._iAnchorSearchTotal % 15 > 0 ? 1 : 0))
              return;
          }
          else
            return;
          GetResultByKeyWordReq request = new GetResultByKeyWordReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          request.sKeyWord = strKeyword;
          request.iTerminalType = 1;
          request.iForLoLBox = 0;
          // The same page number and size are used for all three result kinds, but only presenters
          // are read from the reply.
          request.iArtFirstPageNum = this._iAnchorSearchPageNum;
          request.iLiveFirstPageNum = this._iAnchorSearchPageNum;
          request.iPresentFirstPageNum = this._iAnchorSearchPageNum;
          request.iArtPageSize = 15;
          request.iLivePageSize = 15;
          request.iPresentPageSize = 15;
          ObservableCollection<ContactsItem> collecSearchResult = new ObservableCollection<ContactsItem>();
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<GetResultByKeyWordReq>(request, "liveui", "getResultByKeyWord");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            try
            {
              GetResultByKeyWordRsp resultByKeyWordRsp = WupHelper.PacketToResp<GetResultByKeyWordRsp>(pk);
              if (resultByKeyWordRsp == null)
                return;
              // The found/empty state comes from the presenter total, even when bGetSearchResult
              // is false.
              this._iAnchorSearchTotal = (int) resultByKeyWordRsp.iPresentTotalNum;
              if (this._iAnchorSearchTotal > 0)
                this.eSearchResult = IMVM.SearchResult.SR_Found;
              else
                this.eSearchResult = IMVM.SearchResult.SR_Empty;
              if (resultByKeyWordRsp.bGetSearchResult)
              {
                foreach (SSPresenterInfo sspresenterInfo in resultByKeyWordRsp.vPresenterInfo)
                {
                  ContactsItem contactsItem = new ContactsItem();
                  contactsItem.lUid = sspresenterInfo.lPresenterId;
                  contactsItem.iFansNum = (int) sspresenterInfo.lSubscribe;
                  contactsItem.iLevel = sspresenterInfo.iLevel;
                  contactsItem.sAvatar = Uri.IsWellFormedUriString(sspresenterInfo.sAvatarUrl, UriKind.Absolute) ? sspresenterInfo.sAvatarUrl : "/Zenterix.IM;Component/Resources/defaultAvatar.png";
                  contactsItem.sNick = sspresenterInfo.sNickName;
                  collecSearchResult.Add(contactsItem);
                }
              }
              // Replaces the whole list, so a scrolled page shows only its own rows.
              DispatcherHelper.CheckBeginInvokeOnUI(() => this.vSearchAnchorItem = collecSearchResult);
            }
            catch
            {
            }
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// User search with pages numbered from 0. A new keyword clears the gathered and shown results.
    /// The same keyword without scrolling does nothing, and scrolling advances the page. Each reply
    /// appends its rows.
    /// </summary>
    private void ReqSearchUser(string strKeyword, bool bScroll)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          if (this._strUserKeyword != strKeyword)
          {
            this._strUserKeyword = strKeyword;
            this._iUserSearchPageNum = 0;
            this.lsSearchUser.Clear();
            DispatcherHelper.CheckBeginInvokeOnUI(() => this.vSearchUserItem.Clear());
          }
          else if (bScroll)
          {
            ++this._iUserSearchPageNum;
            // With a total of 31, 31 / 15 = 2, so pages 0, 1 and 2 are requested and page 3
            // returns.
            if (this._iUserSearchTotal != -1 && this._iUserSearchPageNum > this._iUserSearchTotal / 15)
              return;
          }
          else
            return;
          AdminUserNickSearchReq request = new AdminUserNickSearchReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          // lUid 0 is sent with the nickname; only the nickname carries the query.
          request.lUid = 0L;
          request.sNick = this._strUserKeyword;
          request.iPageNum = this._iUserSearchPageNum;
          request.iPageSize = 15;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<AdminUserNickSearchReq>(request, "commui", "adminUserNickSearch");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            AdminUserNickSearchRsp adminUserNickSearchRsp = WupHelper.PacketToResp<AdminUserNickSearchRsp>(pk);
            if (adminUserNickSearchRsp == null)
              return;
            this._iUserSearchTotal = adminUserNickSearchRsp.iTotal;
            if (this._iUserSearchTotal > 0)
              this.eSearchResult = IMVM.SearchResult.SR_Found;
            else
              this.eSearchResult = IMVM.SearchResult.SR_Empty;
            List<ContactsItem> lsPage = new List<ContactsItem>();
            foreach (AdminUserNickInfo adminUserNickInfo in adminUserNickSearchRsp.vUserNickInfo)
            {
              ContactsItem contactsItem = new ContactsItem();
              contactsItem.iLevel = adminUserNickInfo.iUserLevel;
              contactsItem.lUid = adminUserNickInfo.lUid;
              contactsItem.sAvatar = Uri.IsWellFormedUriString(adminUserNickInfo.sAvatarUrl, UriKind.Absolute) ? adminUserNickInfo.sAvatarUrl : "/Zenterix.IM;Component/Resources/defaultAvatar.png";
              contactsItem.sNick = adminUserNickInfo.sNick;
              this.lsSearchUser.Add(contactsItem);
              lsPage.Add(contactsItem);
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
              // Only the rows of this page are appended.
              foreach (ContactsItem contactsItem in lsPage)
                this.vSearchUserItem.Add(contactsItem);
            });
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Tells the server the session is read up to lMsgId. The reply is ignored.
    /// </summary>
    public void ReqReadMsg(long lChatId, long lMsgId)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          MarkReadReq request = new MarkReadReq();
          request.tUserId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tUserId);
          request.lId = lChatId;
          request.lLatestMsgId = lMsgId;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<MarkReadReq>(request, "huyauserui", "markReadIMMsg");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk => { };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Subscribes to lUid. On success it updates the contact, the stored relation, the contacts
    /// list and the session lists, and shows a tip. Known error codes open a dialog with a matching
    /// button and page; other errors show a plain dialog.
    /// </summary>
    public void ReqSubscribeOther(long lUid)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          ModRelationReq request = new ModRelationReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          request.lUid = lUid;
          request.iOp = 1;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<ModRelationReq>(request, "huyauserui", "addSubscribe");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            ModRelationRsp rsp = new ModRelationRsp();
            int retCode = WupHelper.PacketToResp<ModRelationRsp>(pk, out rsp);
            // The server message is logged on every reply, whether or not the call succeeded.
            this.Log(string.Format("[IM]subscribe, error:{0}", rsp.sMessage));
            if (retCode == 0)
            {
              this._tipsTimer.Start();
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                // Success requires both return code 0 and an empty sMessage. A non-empty message
                // resets the subscribe flag.
                if (rsp.sMessage == "")
                {
                  this.curContacts.bSubscribe = true;
                  this.sTips = "订阅成功";
                  this.bShowSubscribeTips = true;
                  if (this.dictMsgSession.ContainsKey(lUid))
                    this.dictMsgSession[lUid].iRelation = rsp.iNewRelation;
                  int iRelationMask = 3;
                  // The contact is listed only when both bits 1 and 2 of the new relation are set
                  // (mask 3) and it is not listed yet.
                  if ((rsp.iNewRelation & iRelationMask) == iRelationMask && !this.dictContacts.ContainsKey(lUid))
                  {
                    this.vContactsItem.Insert(0, this.curContacts);
                    this.dictContacts.Add(lUid, this.curContacts);
                  }
                  // A stranger session becomes a friend session. It moves to the top of the friend
                  // list and leaves the stranger dictionary.
                  if (this.dictStrangerMsgSession.ContainsKey(lUid))
                  {
                    this.vStrangerMsgSession.Remove(this.dictStrangerMsgSession[lUid]);
                    this.vFriendMsgSession.Insert(0, this.dictStrangerMsgSession[lUid]);
                    this.dictStrangerMsgSession.Remove(lUid);
                  }
                }
                else
                {
                  this.curContacts.bSubscribe = false;
                  this.Log(string.Format("[IM]subscribe error:{0}", rsp.sMessage));
                }
              });
            }
            else
            {
              // Codes 903, 905, 907 and 914 pick different button labels and target pages for the
              // dialog. MessageBox turns the page into a token URL before opening it.
              if (903 == retCode)
              {
                this.MessageBox("去整理", "知道了", rsp.sMessage, "http://i.zenterix.example/index.php?m=Subscribe");
              }
              else if (905 == retCode)
              {
                this.MessageBox("去看看", "知道了", rsp.sMessage, "http://i.zenterix.example/index.php?m=UserLevel");
              }
              else if (907 == retCode)
              {
                this.MessageBox("去看看", "知道了", rsp.sMessage, "http://i.zenterix.example/index.php?m=UserLevel");
              }
              else if (914 == retCode)
              {
                this.MessageBox("立即绑定", "以后再说", rsp.sMessage, "http://i.zenterix.example/index.php?m=Subscribe");
              }
              else
              {
                this.MessageBox("确定", "", rsp.sMessage, "");
              }
            }
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Unsubscribes from lUid. On success the session moves to the stranger list, the contact row
    /// is removed, and a tip is shown. Any failure is logged and shown in a plain dialog.
    /// </summary>
    public void ReqUnsubscribeOther(long lUid)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          ModRelationReq request = new ModRelationReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          request.lUid = lUid;
          request.iOp = 2;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<ModRelationReq>(request, "huyauserui", "delSubscribe");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            ModRelationRsp rsp = new ModRelationRsp();
            int retCode = WupHelper.PacketToResp<ModRelationRsp>(pk, out rsp);
            if (retCode == 0)
            {
              this._tipsTimer.Start();
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                if (rsp.sMessage == "")
                {
                  this.curContacts.bSubscribe = false;
                  this.sTips = "取消订阅成功";
                  this.bShowSubscribeTips = true;
                  if (this.dictMsgSession.ContainsKey(lUid))
                  {
                    this.dictMsgSession[lUid].iRelation = rsp.iNewRelation;
                    // Only sessions not already strangers are moved, which keeps the stranger
                    // dictionary free of duplicates.
                    if (!this.dictStrangerMsgSession.ContainsKey(lUid))
                    {
                      this.vFriendMsgSession.Remove(this.dictMsgSession[lUid]);
                      this.vStrangerMsgSession.Insert(0, this.dictMsgSession[lUid]);
                      this.dictStrangerMsgSession.Add(lUid, this.dictMsgSession[lUid]);
                    }
                  }
                  if (this.dictContacts.ContainsKey(lUid))
                  {
                    this.vContactsItem.Remove(this.dictContacts[lUid]);
                    this.dictContacts.Remove(lUid);
                  }
                  // Only the open session has its checked state cleared.
                  if (lUid != this.curMsgSession.lId)
                    return;
                  this.dictMsgSession[lUid].bChecked = false;
                }
                else
                {
                  this.curContacts.bSubscribe = true;
                  this.Log(string.Format("[IM]unsubscribe err:{0}", rsp.sMessage));
                }
              });
            }
            else
            {
              this.Log(string.Format("[IM]unsubscribe err:{0}", rsp.sMessage));
              this.MessageBox("确定", "", rsp.sMessage, "");
            }
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Blacklists lUid. On success it records a blacklist row built from the open session, updates
    /// the stored relation, and closes the chat pane. It also removes the session from every list
    /// and removes the contact.
    /// </summary>
    public void ReqBlacklistOther(long lUid)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          ModRelationReq request = new ModRelationReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          request.lUid = lUid;
          request.iOp = 4;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<ModRelationReq>(request, "huyauserui", "addBlack");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            ModRelationRsp rsp = new ModRelationRsp();
            if (WupHelper.PacketToResp<ModRelationRsp>(pk, out rsp) != 0)
              return;
            // A non-zero return code ends silently. An empty message means success, and a
            // non-empty one resets the toggle.
            if (rsp.sMessage == "")
            {
              BlacklistItem bi = new BlacklistItem();
              bi.sNick = this.curMsgSession.sTitle;
              bi.sAvatar = this.curMsgSession.sIcon;
              bi.lUid = this.curMsgSession.lId;
              if (this.dictMsgSession.ContainsKey(lUid))
                this.dictMsgSession[lUid].iRelation = rsp.iNewRelation;
              // Stops here if the uid is already listed, so no second row is added.
              if (this.dictBlacklist.ContainsKey(bi.lUid))
                return;
              this.dictBlacklist[bi.lUid] = bi;
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                this.eMsgMode = IMVM.MsgMode.MM_Unselected;
                this.sCurNick = "";
                this.vBlacklistItem.Insert(0, bi);
                this.bBlacklistTips = true;
                // The toggle is reread from the open session's relation bit 4.
                if (this.curMsgSession.lId == lUid)
                  this.bBlacklistChecked = (this.curMsgSession.iRelation & 4) != 0;
                // The stranger list is checked first. A session in neither the stranger dictionary
                // nor the stranger list is removed from the friend list.
                if (this.dictMsgSession.ContainsKey(bi.lUid))
                {
                  if (this.dictStrangerMsgSession.ContainsKey(bi.lUid))
                  {
                    this.vStrangerMsgSession.Remove(this.dictStrangerMsgSession[bi.lUid]);
                    this.dictStrangerMsgSession.Remove(bi.lUid);
                  }
                  else
                    this.vFriendMsgSession.Remove(this.dictMsgSession[bi.lUid]);
                  this.dictMsgSession.Remove(bi.lUid);
                }
                if (!this.dictContacts.ContainsKey(bi.lUid))
                  return;
                this.vContactsItem.Remove(this.dictContacts[bi.lUid]);
                this.dictContacts.Remove(bi.lUid);
              });
            }
            else
              this.bBlacklistChecked = false;
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Removes lUid from the blacklist. On success the row is dropped, and if the peer's session is
    /// open, a notice is added to the chat and the toggles are cleared. A non-empty server message
    /// puts the toggle back on.
    /// </summary>
    public void ReqCancelBlacklistOther(long lUid)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          ModRelationReq request = new ModRelationReq();
          request.tId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tId);
          request.lUid = lUid;
          request.iOp = 8;
          TafReq tafReq = new TafReq();
          tafReq.Pack = WupHelper.MakeupPacket<ModRelationReq>(request, "huyauserui", "delBlack");
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.act = pk =>
          {
            ModRelationRsp rsp = new ModRelationRsp();
            if (WupHelper.PacketToResp<ModRelationRsp>(pk, out rsp) != 0)
              return;
            if (rsp.sMessage == "")
            {
              // The notice is a session notice (type 2), so the chat shows it as a system line.
              MsgItem mi = new MsgItem();
              mi.iDataType = 2;
              mi.sessionNotify.sBody = "已移出黑名单，你可以收到对方的私信";
              if (this.dictMsgSession.ContainsKey(lUid))
                this.dictMsgSession[lUid].iRelation = rsp.iNewRelation;
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                if (this.dictBlacklist.ContainsKey(lUid))
                {
                  this.vBlacklistItem.Remove(this.dictBlacklist[lUid]);
                  this.dictBlacklist.Remove(lUid);
                }
                // The notice is added only when that peer's chat is open.
                if (this.curMsgSession.lId != lUid)
                  return;
                this.vMsgItemToShow.Add(mi);
                this.bBlacklistTips = false;
                this.bBlacklistChecked = false;
              });
            }
            else
              this.bBlacklistChecked = true;
          };
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Prepends up to 20 older items of ms to vItem, starting just before the items vItem already
    /// holds. It then recomputes time labels and puts a sentinel with iDataType -1 at the head. For
    /// a session of 50 items and an empty list, items 30 to 49 are added. The next call, with the
    /// sentinel removed, adds 10 to 29, and the one after adds 0 to 9.
    /// </summary>
    private void DumpFixedMsg(MsgSession ms, ObservableCollection<Zenterix.IM.ViewModel.MsgItem> vItem)
    {
      try
      {
        int count = vItem.Count;
        // More than 20 items remain, so exactly 20 are taken and bHasMore is left unchanged.
        if (ms.vMsgItem.Count - count > 20)
        {
          for (int index = ms.vMsgItem.Count - 1 - count; index > ms.vMsgItem.Count - 1 - count - 20; --index)
            vItem.Insert(0, ms.vMsgItem[index]);
        }
        else if (ms.vMsgItem.Count - count > 0)
        {
          // Twenty or fewer remain, so all of them are taken and bHasMore becomes false.
          for (int index = ms.vMsgItem.Count - 1 - count; index >= 0; --index)
            vItem.Insert(0, ms.vMsgItem[index]);
          ms.bHasMore = false;
        }
        else
          ms.bHasMore = false;
        // A label is shown when ten minutes (600000 ms) have passed since the last labelled item.
        // For times T, T+5 and T+12 minutes, T and T+12 are labelled.
        long lastLabelTime = 0;
        foreach (Zenterix.IM.ViewModel.MsgItem msgItem in vItem)
        {
          if (msgItem.lTime - lastLabelTime >= 600000L)
          {
            msgItem.bShowTime = true;
            lastLabelTime = msgItem.lTime;
          }
          else
            msgItem.bShowTime = false;
        }
        // The sentinel is added only when the head is not a sentinel already, or when the list is
        // empty, so a list never holds two sentinels in a row.
        Zenterix.IM.ViewModel.MsgItem msgItem1 = new Zenterix.IM.ViewModel.MsgItem();
        msgItem1.iDataType = -1;
        if (vItem.Count > 0 && vItem[0].iDataType != -1)
          vItem.Insert(0, msgItem1);
        else
        {
          if (vItem.Count != 0)
            return;
          vItem.Insert(0, msgItem1);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Elapsed runs on a timer thread here, so the tips are hidden from that thread. The timer is
    /// stopped first so that each tip is hidden once.
    /// </summary>
    private void TipsTimer_Tick(object sender, EventArgs e)
    {
      try
      {
        this._tipsTimer.Stop();
        this.bShowBlankTips = false;
        this.bShowSubscribeTips = false;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Sends the new mute state for lUid. When the reply arrives, its content is not read. The open
    /// session's switch is flipped from its current value, the badge and toggle are updated, and
    /// the result is copied to the stored session.
    /// </summary>
    public void SetMsgNotifySwitch(long lUid, bool bNotify)
    {
      try
      {
        ThreadPool.QueueUserWorkItem(state =>
        {
          SwitchMsgNotifyReq request = new SwitchMsgNotifyReq();
          request.tUserId = new UserId();
          Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(request.tUserId);
          request.lId = lUid;
          // true is sent as 1 and false as 0.
          request.iSwitch = bNotify ? (byte) 1 : (byte) 0;
          TafReq tafReq = new TafReq();
          tafReq.eReqMode = TafReq.ReqModeTag.NetOnly;
          tafReq.Pack = WupHelper.MakeupPacket<SwitchMsgNotifyReq>(request, "huyauserui", "switchIMMsgNotify");
          tafReq.act = pk => 
              DispatcherHelper.CheckBeginInvokeOnUI(() =>
              {
                if (this.curMsgSession.iNotifySwitch == (byte)0)
                {
                    this.ReportClickEvent("mymassage/donotdisturb", "点击/我的消息/免打扰");
                    this.curMsgSession.iNotifySwitch = (byte)1;

                    this.curMsgSession.visiNewMsg = Visibility.Collapsed;
                    this.bNotDisturb = true;
                }
                else
                {
                    this.ReportClickEvent("mymassage/canceldonotdisturb", "点击/我的消息/取消免打扰");
                    this.curMsgSession.iNotifySwitch = (byte)0;
                    this.bNotDisturb = false;
                    // Unmuting shows the badge again only when the session still has unread mail.
                    if (this.curMsgSession.iNewMsgCount > 0)
                    {

                        this.curMsgSession.visiNewMsg = Visibility.Visible;
                    }
                    else
                    {

                        this.curMsgSession.visiNewMsg = Visibility.Collapsed;
                    }
                }
                // The stored session is brought in step with the open one.
                if (this.dictMsgSession.ContainsKey(lUid))
                {
                    this.dictMsgSession[lUid].iNotifySwitch = this.curMsgSession.iNotifySwitch;
                    this.dictMsgSession[lUid].visiNewMsg = this.curMsgSession.visiNewMsg;
                }
            });
          Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Log lines go through the message bus as TafLog messages.
    /// </summary>
    private void Log(string strLog)
    {
      Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(strLog, false));
    }

    /// <summary>
    /// Shows a dialog whose OK button opens strUrl, after first asking the bus to turn strUrl into
    /// a token URL. An empty cancel text hides the cancel button. An empty URL, a cancel or a null
    /// result opens nothing.
    /// </summary>
    private void MessageBox(string strOk, string strCancel, string strText, string strUrl)
    {
      WebTokenUrlReq webTokenUrlReq = new WebTokenUrlReq();
      webTokenUrlReq.BaseUrl = strUrl;
      webTokenUrlReq.act += obj =>
      {
        if (obj == null)
          return;
        WebTokenUrlRsp webTokenUrlRsp = obj as WebTokenUrlRsp;
        if (webTokenUrlRsp == null)
          return;
        // The lambda changes the captured strUrl, so once this callback has run, the OK handler
        // below opens the token URL.
        strUrl = webTokenUrlRsp.WebTokenUrl;
      };
      Impl.SendMessage(webTokenUrlReq);
      MessageBoxReq messageBoxReq = new MessageBoxReq();
      messageBoxReq.MsgText = strText;
      messageBoxReq.OkContent = strOk;
      if (strCancel != "")
        messageBoxReq.CancelContent = strCancel;
      else
        messageBoxReq.CancelVisible = false;
      messageBoxReq.IconType = 2;
      messageBoxReq.act += para =>
      {
        if (para == null || !System.Convert.ToBoolean(para.ToString()) || !(strUrl != ""))
          return;
        Process.Start(strUrl);
      };
      Impl.PostMessage(messageBoxReq);
    }

    /// <summary>
    /// Posts a click event for statistics, using strEId as the key and strDec as its description.
    /// </summary>
    private void ReportClickEvent(string strEId, string strDec)
    {
      Impl.PostMessage(new ClickEvent {
          sEventKey=strEId,
          sEventDes=strDec
      });
    }

    /// <summary>
    /// Which pane the chat area shows: nothing selected, a normal chat, the official layout or a
    /// personal profile.
    /// </summary>
    internal enum MsgMode
    {
      MM_Unselected = 0,
      MM_Normal = 1,
      MM_Official = 2,
      MM_PersonalInfo = 3,
    }

    internal enum SearchResult
    {
      SR_Found = 0,
      SR_Empty = 1,
    }

    internal enum SearchTabMode
    {
      STM_Anchor = 0,
      STM_User = 1,
    }

    /// <summary>
    /// The session types, with values that match the literals used in the history handlers.
    /// </summary>
    internal enum SessionType
    {
      ST_Friend = 0,
      ST_Official = 1,
      ST_Anchor = 2,
    }

    internal enum SubscribeMode
    {
      SM_Subscribe = 0,
      SM_Unsubscribe = 1,
    }

    /// <summary>
    /// Parameter texts accepted by systemSessionCmd.
    /// </summary>
    internal enum SystemType
    {
      ST_System = 0,
      ST_Official = 1,
    }

    internal enum TabMode
    {
      TM_Msg = 0,
      TM_Contacts = 1,
    }

    internal enum TabSelected
    {
      TS_Msg = 0,
      TS_Contacts = 1,
    }
  }
}
