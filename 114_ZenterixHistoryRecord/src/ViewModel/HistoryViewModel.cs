/*
 * Keeps one shared history view model that loads a user's watch history from XmlFunc on a
 * thread-pool thread and exposes it to bindings. The full per-user record lives in
 * HistoryRecord.vUserRecords and in curUserAllRecord. CurUserRecord is a trimmed view of its first
 * days, and vRecentRecords and vNavHistoryRecords are flat lists built from that view. Login
 * changes reload and switch users, InsertHistory puts a room at the head of today's list, and the
 * delete commands remove items or whole days from both the trimmed and full records. Changes set
 * bNeedSave, and the finalizer reads that flag before writing the whole record.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Zenterix.HistoryRecord.TafLocal;
using Zenterix.HistoryRecord.Model;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using MsgBus;

namespace Zenterix.HistoryRecord.ViewModel
{
    class HistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Double-checked lazy creation guarded by LockInstance. The first call runs the
        /// constructor, which queues loading and hooks the login handlers. Any exception during
        /// creation is swallowed and the caller gets null instead of an instance.
        /// </summary>
        public static HistoryViewModel Instance()
        {
            try
            {
                // The outer check skips the lock once the instance exists. The inner check, taken
                // under the lock, stops a second thread that also passed the outer check from
                // building another instance.
                if (null == _instance)
                {
                    lock (LockInstance)
                    {
                        if (null == _instance)
                        {
                            _instance = new HistoryViewModel();
                        }
                    }
                }

                return _instance;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Invoked at the end of every InitData pass, on the worker thread rather than the UI
        /// thread. The page and recent lists are posted to the dispatcher asynchronously, so they
        /// may not be applied yet when this runs.
        /// </summary>
        public Action ActInitOk { get; set; }

        /// <summary>
        /// The whole loaded history, keyed by uid. InitData writes the backing field directly, so
        /// loading there raises no change notification; only the login handler's assignment goes
        /// through Set.
        /// </summary>
        public Record HistoryRecord
        {
            get { return _historyRecord; }
            set { Set("HistoryRecord", ref _historyRecord, value); }
        }

        /// <summary>
        /// The trimmed view bound to the page. Its vDayRecords holds the same DayRecord objects as
        /// curUserAllRecord, not copies, but adding or removing days is done separately on each
        /// collection.
        /// </summary>
        public UserRecord CurUserRecord
        {
            get { return _curUserRecord; }
            set { Set("CurUserRecord", ref _curUserRecord, value); }
        }

        /// <summary>
        /// The full record for the current uid, taken from or added to HistoryRecord.vUserRecords.
        /// Paging in addCurUserRecords and trimming in UpdateCurUserRecords read from it.
        /// </summary>
        private UserRecord curUserAllRecord { get; set; } 

        /// <summary>
        /// Flat list of at most twelve items, newest first, across the displayed days.
        /// </summary>
        public ObservableCollection<RecordItem> vRecentRecords
        {
            get { return _vRecentRecords; }
            set { Set("vRecentRecords", ref _vRecentRecords, value); }
        }

        /// <summary>
        /// At most four wrappers over the newest items. _updateRecentRecord rebuilds it and carries
        /// the checked flag over by lPid.
        /// </summary>
        public ObservableCollection<NavHistoryItem> vNavHistoryRecords
        {
            get { return _vNavHistoryRecords; }
            set { Set("vNavHistoryRecords", ref _vNavHistoryRecords, value); }
        }

        /// <summary>
        /// Set from several places, each with its own test: the count of trimmed days, the count of
        /// recent items, or forced to true after an insert.
        /// </summary>
        public bool bHasRecord
        {
            get { return _bHasRecord; }
            set
            {
                Set("bHasRecord", ref _bHasRecord, value);
            }
        }

        private Record _historyRecord;
        private UserRecord _curUserRecord;
        private bool _bHasRecord;
        /// <summary>
        /// Set when history changes. Only the finalizer reads it.
        /// </summary>
        private bool bNeedSave;
        /// <summary>
        /// The commands are created on the first property get and then reused from these fields.
        /// </summary>
        private RelayCommand _popupMoreCmd;
        private RelayCommand<object> _popupItemCmd;
        private RelayCommand<object> _videoPlayCmd;
        private RelayCommand<object> _NavVideoPlayCmd;
        private RelayCommand<object> _deleteItemCmd;
        private RelayCommand<object> _deleteCmd;

        /// <summary>
        /// Starts as empty collections, so bindings and the Clear and Add calls in
        /// _updateRecentRecord work before any data loads.
        /// </summary>
        private ObservableCollection<RecordItem> _vRecentRecords = new ObservableCollection<RecordItem>();
        private ObservableCollection<NavHistoryItem> _vNavHistoryRecords = new ObservableCollection<NavHistoryItem>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public HistoryViewModel()
        {
            // Exceptions are swallowed, so Instance still receives an object even if loading or
            // subscription fails.
            try
            {
                // Loads for the uid known at construction. The login handlers registered next
                // reload whenever the state changes later.
                InitData(CenterInfo.Instance().UserId(false).lUid);

                _initAction();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~HistoryViewModel()
        {
            // Persistence is tied to finalization. The record is written only when this object is
            // collected and only if a change set bNeedSave. Write errors are swallowed.
            try
            {
                if (bNeedSave)
                {
                    XmlFunc.WriteRecord(_historyRecord);
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Adds two handlers to ActLoginState, and both run on every login change. The first queues
        /// a background InitData for the new uid. The second makes sure a Record exists and
        /// switches CurUserRecord on the UI thread.
        /// </summary>
        private void _initAction()
        {
            try
            {
                // 登录状态变更的响应事件。
                CenterInfo.Instance().ActLoginState += (uid, blogin) =>
                {
                    try
                    {
                        // Logging out maps to uid 0, the same key used for history kept without a
                        // login.
                        InitData(blogin ? CenterInfo.Instance().UserId(false).lUid : 0);
                    }
                    catch {}
                };

                // 登录状态变更的响应事件。
                CenterInfo.Instance().ActLoginState += (uid, b) =>
                {
                    // Shares LockRecord with InitData, so only one thread calls
                    // XmlFunc.InitRecord. The second null check creates an empty Record when
                    // InitRecord leaves the field unset.
                    lock (LockRecord)
                    {
                        if (null == HistoryRecord)
                        {
                            XmlFunc.InitRecord(ref _historyRecord);
                        }

                        if (null == HistoryRecord)
                        {
                            HistoryRecord = new Record();
                        }
                    }

                    // Runs outside the lock. It guards a loaded record whose dictionary is null,
                    // so the lookups below cannot throw.
                    if (null == HistoryRecord.vUserRecords)
                    {
                        HistoryRecord.vUserRecords = new Dictionary<long, UserRecord>();
                    }

                    // uid 0 stands for the logged-out state, matching the key used by the first
                    // handler.
                    var lUidTmp = b ? uid : 0;

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            // Switches only when the bound user changes, so repeated events for
                            // the same uid leave the view untouched.
                            if (null == CurUserRecord || CurUserRecord.lUid != lUidTmp)
                            {
                                // For a known uid, UpdateCurUserRecords trims the record to three
                                // days. That runs on the UI thread here, where
                                // CheckBeginInvokeOnUI executes immediately, so CurUserRecord is
                                // already replaced when _updateRecentRecord reads it.
                                if (HistoryRecord.vUserRecords.ContainsKey(lUidTmp))
                                {
                                    curUserAllRecord = HistoryRecord.vUserRecords[lUidTmp];

                                    // 更新页面上UI显示。
                                    UpdateCurUserRecords();
                                }
                                else
                                {
                                    // For an unknown uid, the full record and the trimmed view
                                    // start as two separate empty records. Only the full one is
                                    // stored in the dictionary, so later saves include it.
                                    curUserAllRecord = new UserRecord() { lUid = lUidTmp, vDayRecords = new ObservableCollection<DayRecord>() };
                                    CurUserRecord = new UserRecord() { lUid = lUidTmp, vDayRecords = new ObservableCollection<DayRecord>() };
                                    HistoryRecord.vUserRecords.Add(lUidTmp, curUserAllRecord);
                                }

                                // Rebuilds the recent and nav lists from whatever CurUserRecord
                                // now holds. For a new user this empties them.
                                _updateRecentRecord();
                            }
                        }
                        catch (System.Exception) { }
                    });

                };
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Runs on a pool thread and has three outcomes. If nothing could be loaded, it creates an
        /// empty Record with a uid 0 entry and ignores lUid. If lUid is present with days, it fills
        /// the nav, page and recent data. If lUid is absent, it leaves the view as it was.
        /// </summary>
        private void InitData(long lUid)
        {
            try
            {
                // 切换到子线程加载记录，减少UI线程的卡顿
                System.Threading.ThreadPool.QueueUserWorkItem(st =>
                {
                    // LockRecord is shared with the login handler, so only one thread loads into
                    // _historyRecord.
                    lock (LockRecord)
                    {
                        if (null == _historyRecord)
                        {
                            XmlFunc.InitRecord(ref _historyRecord);
                        }
                    }

                    // Reached only when XmlFunc.InitRecord left the field null.
                    if (null == _historyRecord)
                    {
                        CurUserRecord = new UserRecord();
                        CurUserRecord.lUid = 0;
                        CurUserRecord.vDayRecords = new ObservableCollection<DayRecord>();

                        _historyRecord = new Record();
                        _historyRecord.vUserRecords = new Dictionary<long, UserRecord>();
                        _historyRecord.vUserRecords.Add(0, CurUserRecord);

                        curUserAllRecord = new UserRecord();
                        curUserAllRecord.lUid = 0;
                        curUserAllRecord.vDayRecords = new ObservableCollection<DayRecord>();
                    }
                    else if (_historyRecord.vUserRecords.ContainsKey(lUid))
                    {
                        curUserAllRecord = _historyRecord.vUserRecords[lUid];

                        // Populates only when the user has at least one day. The three calls each
                        // build their own snapshot and post their own UI updates.
                        if (null != curUserAllRecord && null != curUserAllRecord.vDayRecords && 0 < curUserAllRecord.vDayRecords.Count)
                        {
                            InitNavData(curUserAllRecord);

                            InitPageData(curUserAllRecord);

                            InitRecentData(curUserAllRecord);
                        }
                    }

                    // Fires on every path, including when lUid has no entry.
                    ActInitOk?.Invoke();
                });
            }
            catch{}

        }

        // 初始化 页面分页展示部分数据
        private void InitPageData(UserRecord record)
        {
            try
            {
                // vDayRecords is created here only if the new UserRecord does not already supply
                // one, so either default works.
                UserRecord tempRecord = new UserRecord();
                tempRecord.lUid = record.lUid;
                if (null == tempRecord.vDayRecords)
                {
                    tempRecord.vDayRecords = new ObservableCollection<DayRecord>();
                }

                // 保留 3 天的数据
                for (int i = 0; i < record.vDayRecords.Count && i < 3; i++)
                {
                    tempRecord.vDayRecords.Add(record.vDayRecords[i]);
                }

                // tempRecord is never null here, so the result depends only on whether any day was
                // copied.
                if (null != tempRecord && null != tempRecord.vDayRecords && 0 < tempRecord.vDayRecords.Count)
                {
                    bHasRecord = true;
                }
                else
                {
                    bHasRecord = false;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        CurUserRecord = tempRecord;
                    }
                    catch { }
                });

            }
            catch (System.Exception)
            {
            }
        }

        // 初始化 顶部导航部分数据
        private void InitNavData(UserRecord record)
        {
            try
            {
                int naviCount = 2*2;
                List<NavItem> vTemp = null;
                foreach (DayRecord day in record.vDayRecords)
                {
                    // The outer check is needed because the inner break exits only the item loop.
                    if (naviCount < 1)
                    {
                        break;
                    }
                    

                    if (null != day.vRecords)
                    {
                        foreach (RecordItem item in day.vRecords)
                        {
                            if (naviCount < 1)
                            {
                                break;
                            }

                            if (null == vTemp)
                            {
                                vTemp = new List<NavItem>();
                            }

                            NavItem navItem = new NavItem();
                            navItem.lPid = item.lPid;
                            navItem.lTid = item.lTid;
                            navItem.lSid = item.lSid;
                            navItem.iGameId = item.iGameId;
                            navItem.sGameName = item.sGameName;
                            navItem.sNick = item.sPresenter;
                            navItem.sAvatarUri = item.sAvatarUri;

                            vTemp.Add(navItem);
                            naviCount--;
                        }
                    }
                }

                NavVM.Instance().InitData(vTemp);
            }
            catch (System.Exception) { }
        }

        // 初始化 历史头展示部分数据
        private void InitRecentData(UserRecord record)
        {
            try
            {
                int count = 12;
                List<RecordItem> vTemp = null;
                foreach (DayRecord day in record.vDayRecords)
                {
                    // The outer check is needed because the inner break ends only the current
                    // day's loop.
                    if (count < 1)
                    {
                        break;
                    }


                    if (null != day.vRecords)
                    {
                        foreach (RecordItem item in day.vRecords)
                        {
                            if (count < 1)
                            {
                                break;
                            }

                            if (null == vTemp)
                            {
                                vTemp = new List<RecordItem>();
                            }

                            RecordItem temp = new RecordItem();
                            temp.lPid = item.lPid;
                            temp.lTid = item.lTid;
                            temp.lSid = item.lSid;
                            temp.iGameId = item.iGameId;
                            temp.sGameName = item.sGameName;
                            temp.sPresenter = item.sPresenter;
                            temp.sAvatarUri = item.sAvatarUri;
                            temp.sLiveDesc = item.sLiveDesc;

                            vTemp.Add(temp);
                            count--;
                        }
                    }
                }

                // 创建临时保存列表
                ObservableCollection<RecordItem> vTemp2 = new ObservableCollection<RecordItem>(vTemp);

                // The new collection replaces vRecentRecords on the UI thread, so bindings get a
                // change notification instead of edits.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vRecentRecords = vTemp2;
                    }
                    catch { }
                });
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Same three-day trim as InitPageData, but sourced from curUserAllRecord. If that is
        /// missing, it returns early and leaves bHasRecord and CurUserRecord as they were.
        /// </summary>
        private void UpdateCurUserRecords()
        {
            try
            {
                if(null == curUserAllRecord || null == curUserAllRecord.vDayRecords)
                {
                    return;
                }

                UserRecord tempRecord = new UserRecord();
                tempRecord.lUid = curUserAllRecord.lUid;
                if (null == tempRecord.vDayRecords)
                {
                    tempRecord.vDayRecords = new ObservableCollection<DayRecord>();
                }

                // 保留 3 天的数据
                for (int i=0;i<curUserAllRecord.vDayRecords.Count && i<3; i++)
                {
                    tempRecord.vDayRecords.Add(curUserAllRecord.vDayRecords[i]);
                }

                if (null != tempRecord && null != tempRecord.vDayRecords && 0 < tempRecord.vDayRecords.Count)
                {
                    bHasRecord = true;
                }
                else
                {
                    bHasRecord = false;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        CurUserRecord = tempRecord;
                    }
                    catch { }
                });
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 处理更多面板上的
        /// </summary>
        internal void addCurUserRecords()
        {
            try
            {
                if (null == curUserAllRecord || null == curUserAllRecord.vDayRecords)
                {
                    return;
                }

                // Nothing more to show once the trimmed view holds as many days as the full
                // record.
                if (null != CurUserRecord && null != CurUserRecord.vDayRecords &&
                    curUserAllRecord.vDayRecords.Count == CurUserRecord.vDayRecords.Count)
                {
                    return;
                }

                int needCount = 3;

                // 最大显示的记录条数（在末尾都有两条的情况 就需要特殊显示处理）
                int allneedCount = needCount;

                // With no current view, the first page of three days is shown.
                if (null == CurUserRecord || null == CurUserRecord.vDayRecords)
                {
                    allneedCount = needCount;
                }
                else if (CurUserRecord.vDayRecords.Count <= curUserAllRecord.vDayRecords.Count - needCount)
                {
                    allneedCount = needCount + CurUserRecord.vDayRecords.Count;
                }
                else
                {
                    allneedCount = curUserAllRecord.vDayRecords.Count;
                }

                UserRecord tempRecord = new UserRecord();
                tempRecord.lUid = curUserAllRecord.lUid;

                // vDayRecords is created inside the loop, so it stays null when nothing is added,
                // for example when CurUserRecord is null and the full list is empty.
                for (int i = 0; i < curUserAllRecord.vDayRecords.Count && i < allneedCount; i++)
                {
                    if (null == tempRecord.vDayRecords)
                    {
                        tempRecord.vDayRecords = new ObservableCollection<DayRecord>();
                    }

                    tempRecord.vDayRecords.Add(curUserAllRecord.vDayRecords[i]);
                }

                CurUserRecord = tempRecord;

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 根据记录刷新 最新记录
        /// </summary>
        private void _updateRecentRecord()
        {
            try
            {
                if (null != CurUserRecord && null != CurUserRecord.vDayRecords)
                {
                    int count = 12;
                    if (null != vRecentRecords)
                    {
                        vRecentRecords.Clear();
                    }

                    // Holds the lPid of the checked nav item, despite the variable name; -1 means
                    // none is checked. If several are checked, the last one wins.
                    long lTidTmp = -1;
                    if(null != vNavHistoryRecords)
                    {
                        foreach(NavHistoryItem item in vNavHistoryRecords)
                        {
                            if(item.bIsChecked)
                            {
                                lTidTmp = item.vRecordItem.lPid;
                            }
                        }

                        vNavHistoryRecords.Clear();
                    }

                    // The outer break is needed because the inner break leaves only the current
                    // day.
                    foreach (DayRecord day in CurUserRecord.vDayRecords)
                    {
                        if (count < 1)
                        {
                            break;
                        }


                        if (null != day.vRecords)
                        {
                            foreach (RecordItem item in day.vRecords)
                            {
                                if (count < 1)
                                {
                                    break;
                                }

                                if(null == vRecentRecords)
                                {
                                    vRecentRecords = new ObservableCollection<RecordItem>();
                                }

                                vRecentRecords.Add(item);

                                if(null == vNavHistoryRecords)
                                {
                                    vNavHistoryRecords = new ObservableCollection<NavHistoryItem>();
                                }

                                if(vNavHistoryRecords.Count < 4)
                                {
                                    NavHistoryItem tempItem = new NavHistoryItem();
                                    tempItem.vRecordItem = item;
                                    // Restores the highlight on the rebuilt wrapper whose item has
                                    // the remembered lPid.
                                    tempItem.bIsChecked = (item.lPid == lTidTmp);
                                    vNavHistoryRecords.Add(tempItem);
                                }
                                count--;
                            }
                        }
                    }
                }

                // 是否有任何历史记录
                bHasRecord = ((null != vRecentRecords && 0 < vRecentRecords.Count)) ? true : false;
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// 插入一个新开播间到历史记录
        /// </summary>
        /// <param name="tid"></param>
        internal void InsertHistory(long pid, long tid, long sid, int gameid, string nick, string avatar, string desc, string gamename)
        {
            try
            {
                // 更新左侧导航记录
                NavVM.Instance().InsertNew(pid, tid, sid, gameid, nick, avatar, desc, gamename);

                 UpdateRecord(pid, tid, sid, gameid, nick, avatar, desc, gamename);
            }
            catch{}
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="tid"></param>
        /// <param name="sid"></param>
        /// <param name="gameid"></param>
        /// <param name="nick"></param>
        /// <param name="avatar"></param>
        /// <param name="desc"></param>
        private void UpdateRecord(long pid, long tid, long sid, int gameid, string nick, string avatar, string desc, string gamename)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // 当天的时间
                        string strDate = DateTime.Now.ToString("D");

                        // 如果最新万记录的日期为当天，则增加到当天的头位，否则加一天addhead
                        if (0 < CurUserRecord.vDayRecords.Count && CurUserRecord.vDayRecords[0].sDate == strDate)
                        {
                            // 删除重复项
                            foreach (RecordItem dayItem in CurUserRecord.vDayRecords[0].vRecords)
                            {
                                if (dayItem.lPid == pid)
                                {
                                    CurUserRecord.vDayRecords[0].vRecords.Remove(dayItem);
                                    break;
                                }
                            }

                            if (null != curUserAllRecord && null != curUserAllRecord.vDayRecords)
                            {
                                foreach (RecordItem dayItem in curUserAllRecord.vDayRecords[0].vRecords)
                                {
                                    if (dayItem.lPid == pid)
                                    {
                                        curUserAllRecord.vDayRecords[0].vRecords.Remove(dayItem);
                                        break;
                                    }
                                }

                                // 容错 防止溢出的用数据记录
                                if (11 < curUserAllRecord.vDayRecords[0].vRecords.Count)
                                {
                                    curUserAllRecord.vDayRecords[0].vRecords.RemoveAt(11);
                                }
                            }

                            // 容错 防止溢出的UI展示记录
                            if (11 < CurUserRecord.vDayRecords[0].vRecords.Count)
                            {
                                CurUserRecord.vDayRecords[0].vRecords.RemoveAt(11);
                            }
                        }
                        else
                        {
                            // The same DayRecord instance goes to the head of both the trimmed and
                            // the full list, so the item inserted below into
                            // CurUserRecord.vDayRecords[0] also appears in the full record.
                            DayRecord day = new DayRecord();
                            day.sDate = strDate;
                            CurUserRecord.vDayRecords.Insert(0, day);

                            // 容错 防止溢出的UI展示记录
                            if (12 < CurUserRecord.vDayRecords.Count)
                            {
                                CurUserRecord.vDayRecords.RemoveAt(12);
                            }

                            // 删除过期的记录
                            if (null != curUserAllRecord && null != curUserAllRecord.vDayRecords)
                            {
                                curUserAllRecord.vDayRecords.Insert(0, day);

                                if (12 < curUserAllRecord.vDayRecords.Count)
                                {
                                    curUserAllRecord.vDayRecords.RemoveAt(12);
                                }
                            }
                        }

                        RecordItem item = new RecordItem();
                        item.lPid = pid;
                        item.lTid = tid;
                        item.lSid = sid;
                        item.iGameId = gameid;
                        item.sGameName = gamename;
                        item.sAvatarUri = avatar;
                        item.sLiveDesc = desc;
                        item.sPresenter = nick;

                        // 如果记录当天列表为空，则初始化
                        if (null == CurUserRecord.vDayRecords[0].vRecords)
                        {
                            CurUserRecord.vDayRecords[0].vRecords = new ObservableCollection<RecordItem>();
                        }
                        CurUserRecord.vDayRecords[0].vRecords.Insert(0, item);

                        // Drops any earlier entry for this lPid, caps the list at eleven, then
                        // inserts at the head. Twelve unmatched items thus become eleven plus the
                        // new one. The break after Remove avoids advancing a changed enumerator.
                        foreach (RecordItem vri in vRecentRecords)
                        {
                            if (vri.lPid == pid)
                            {
                                vRecentRecords.Remove(vri);
                                break;
                            }
                        }

                        // 容错 防止溢出的UI展示记录
                        if (11 < vRecentRecords.Count)
                        {
                            vRecentRecords.RemoveAt(11);
                        }

                        vRecentRecords.Insert(0, item);

                        bHasRecord = true;
                    }
                    catch (System.Exception) { }
                });

                // 需要保存记录
                bNeedSave = true;
                bNeedSave = true;
            }
            catch{}
        }

        /// <summary>
        /// 下拉面板上更多按钮 列表
        /// </summary>
        public RelayCommand PopupMoreCmd
        {
            get
            {
                return _popupMoreCmd ?? (_popupMoreCmd = new RelayCommand(() =>
                {
                    try
                    {
                        NavVM.Instance().NavGoHistoryPageCmd?.Execute(null);

                        // 上报点击事件
                        CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = "Audience/TopColumn/History/More" });
                    }
                    catch (System.Exception) {}
                }));
            }
        }

        /// <summary>
        /// 下拉面板上观看列表
        /// </summary>
        public RelayCommand<object> PopupItemCmd
        {
            get
            {
                return _popupItemCmd ?? (_popupItemCmd = new RelayCommand<object>((object obj) =>
                {
                    try
                    {
                        VideoPlayCmd.Execute(obj);

                        // 上报点击事件
                        CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = "Audience/TopColumn/History/Anchor" });
                    }
                    catch (System.Exception) { }
                }));
            }
        }

        /// <summary>
        /// Accepts only a RecordItem and switches to its room using lPid, lTid, lSid and an empty
        /// string. Any other argument is ignored.
        /// </summary>
        public RelayCommand<object> VideoPlayCmd
        {
            get
            {
                return _videoPlayCmd ?? (_videoPlayCmd = new RelayCommand<object>((object obj) =>
                 {
                     try
                     {
                         var item = obj as RecordItem;
                         if (null == item)
                         {
                             return;
                         }

                         CenterInfo.Instance().SwitchRoom(item.lPid, item.lTid, item.lSid, "");
                     }
                     catch(System.Exception) { }
                 }));
            }
        }

        /// <summary>
        /// Accepts only a NavHistoryItem. The click is reported only if SwitchRoom returns without
        /// throwing.
        /// </summary>
        public RelayCommand<object> NavVideoPlayCmd
        {
            get
            {
                return _NavVideoPlayCmd ?? (_NavVideoPlayCmd = new RelayCommand<object>((object obj) =>
                 {
                     try
                     {
                         var item = obj as NavHistoryItem;
                         if (null == item)
                         {
                             return;
                         }

                         CenterInfo.Instance().SwitchRoom(item.vRecordItem.lPid, item.vRecordItem.lTid, item.vRecordItem.lSid, "");
                        // 上报点击事件
                        CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = "Audience/LeftColumn/History/Anchor" });
                     }
                     catch (System.Exception) { }
                 }));
            }
        }

        /// <summary>
        /// Reports the delete first. It then finds the first displayed day containing the item,
        /// removes the matching entry (same lPid, lSid and lTid) from the full day with the same
        /// sDate, and drops either day when it becomes empty. Finally it rebuilds the recent list,
        /// marks the history for saving and reseeds the nav.
        /// </summary>
        public RelayCommand<object> deleteItemCmd
        {
            get
            {
                return _deleteItemCmd ?? (_deleteItemCmd = new RelayCommand<object>((object obj) =>
                {
                    try
                    {
                        var item = obj as RecordItem;
                        if (null == item)
                        {
                            return;
                        }

                        CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = "Audience/TopColumn/History/List/Delete" });

                        if (null != CurUserRecord && null != CurUserRecord.vDayRecords)
                        {
                            foreach (DayRecord day in CurUserRecord.vDayRecords)
                            {
                                // Contains uses RecordItem's equality. A day whose vRecords is
                                // null throws here, and the catch ends the command.
                                if (day.vRecords.Contains(item))
                                {
                                    // 删除所有记录
                                    if (null != curUserAllRecord && null != curUserAllRecord.vDayRecords)
                                    {
                                        foreach (DayRecord allDay in curUserAllRecord.vDayRecords)
                                        {
                                            if (allDay.sDate == day.sDate)
                                            {
                                                // 删除重复项
                                                foreach (RecordItem recItem in allDay.vRecords)
                                                {
                                                    if (recItem.lPid == item.lPid &&
                                                        recItem.lSid == item.lSid &&
                                                        recItem.lTid == item.lTid)
                                                    {
                                                        allDay.vRecords.Remove(recItem);
                                                        break;
                                                    }
                                                }

                                                // Both branches break, because the day collection
                                                // was just changed or the match was already handled.
                                                if (0 < allDay.vRecords.Count)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    curUserAllRecord.vDayRecords.Remove(allDay);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // Removing here and breaking out of the day loop below keeps
                                    // enumeration of the changed collection from continuing.
                                    day.vRecords.Remove(item);

                                    if (day.vRecords.Count <= 0)
                                    {
                                        CurUserRecord.vDayRecords.Remove(day);
                                    }

                                    _updateRecentRecord();

                                    bNeedSave = true;
                                    break;
                                }
                            }

                            // Reseeds NavVM from the trimmed view even when no day contained the
                            // item.
                            InitNavData(CurUserRecord);
                        }
                    }
                    catch (System.Exception) { }
                }));
            }
        }

        /// <summary>
        /// Deletes a whole day by comparing obj.ToString() with sDate. A null argument throws at
        /// ToString and nothing is removed. The displayed view is handled first, and its recent and
        /// nav lists are rebuilt before the full record loses the day. bNeedSave is set only if the
        /// day was found in the displayed view.
        /// </summary>
        public RelayCommand<object> DeleteCmd
        {
            get
            {
                return _deleteCmd ?? (_deleteCmd = new RelayCommand<object>((object obj) =>
                 {
                     try
                     {
                         var item = obj.ToString();

                         if(null != CurUserRecord && null != CurUserRecord.vDayRecords)
                         { 
                             foreach (DayRecord day in CurUserRecord.vDayRecords)
                             {
                                 if (day.sDate == item)
                                 {
                                     CurUserRecord.vDayRecords.Remove(day);
                                     _updateRecentRecord();

                                     bNeedSave = true;
                                     break;
                                 }
                             }

                             InitNavData(CurUserRecord);
                         }

                         // 逻辑上处理数据源的
                         if(null != curUserAllRecord && null != curUserAllRecord.vDayRecords)
                         {
                             // Removes the same date from the full record so it is not saved or
                             // paged back in.
                             foreach (DayRecord day in curUserAllRecord.vDayRecords)
                             {
                                 if (day.sDate == item)
                                 {
                                     curUserAllRecord.vDayRecords.Remove(day);
                                     break;
                                 }
                             }
                         }
                     }
                     catch (System.Exception) { }
                 }));
            }
        }

        /// <summary>
        /// The instance returned by Instance, guarded by LockInstance. LockRecord serializes
        /// loading of _historyRecord between InitData and the login handler.
        /// </summary>
        private static HistoryViewModel _instance = null;
        private static object LockInstance = new object();
        private static readonly object LockRecord = new object();

        /// <summary>
        /// 导航栏上的历史记录项
        /// </summary>
        public class NavHistoryItem : ViewModelBase
        {
            public RecordItem vRecordItem { get; set; }

            public bool bIsChecked
            {
                get { return _bIsChecked; }
                set { Set("bIsChecked", ref _bIsChecked, value); }
            }

            bool _bIsChecked = false;
        }
    }
}
