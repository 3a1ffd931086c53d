using ZENROLIX.Model;
using ZENROLIX.MsgBox;
using ZENROLIX.Tools;
using ZENROLIX.Wrapper;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;
using static ZENROLIX.Model.MessageParser;


namespace ZENROLIX.ViewModel
{
    /// <summary>
    /// IM Viewmodel
    /// </summary>
    public partial class IMVM : ViewModelBase
    {
        /// <summary>
        /// 将会话及消息存储到本地数据库,必须在UI线程调用
        /// </summary>
        /// <param name="uid">人物ID</param>
        public async Task InitDB(long uid)
        {
            // All database work goes through DBTaskScheduler, so the context is only used from
            // that scheduler. Exceptions are written to trace and never reach the caller.
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    _InitDB(uid);
                    return 0;
                }, CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        void _InitDB(long uid)
        {
            //第一步先初始化DB
            try
            {
                // Any previously open database, for example another user's, is closed before the
                // new one is opened.
                if (msgChatDb != null)
                {
                    msgChatDb.Close();
                    msgChatDb = null;
                }

                string dir = PathFunc.GetUserZenterixPcIMPath(uid);

                string dbpath = "";
                // The test environment uses separate files, so test and live data never share a
                // database.
                if (IsInTestEnvironment())
                {
                    dbpath = dir + "\\MsgTest.db";
                    sPeiWanLocalCachePath = Path.Combine(dir, @"AccompanyTest.Data");
                    sKeFuGroupLocalCachePath = Path.Combine(dir, @"KFGroupTest.Data");
                }
                else
                {
                    dbpath = dir + "\\Msg.db";
                    sPeiWanLocalCachePath = Path.Combine(dir, @"Accompany.Data");
                    sKeFuGroupLocalCachePath = Path.Combine(dir, @"KFGroup.Data");
                }

                if (File.Exists(dbpath))
                {
                    msgChatDb = MsgChatContext.CreateStorage(dbpath, "");
                    if (msgChatDb == null)
                    {
                        ReportDBQuality(1, "DB open failed", "IMDB");

                        LogHelper.LogError(String.Format("msgChatDb is null! uid:{0}", uid));
                        return;
                    }

                    ChatConfig cfg = msgChatDb.config.SingleOrDefault(b => b.dbUid == uid);
                    // The config row must belong to this uid. If it is missing, the file is moved
                    // aside and a fresh database is created, unless IsIgnoreUserIdComp allows
                    // keeping it.
                    if (cfg == null && !IsIgnoreUserIdComp())
                    {
                        msgChatDb.Close();
                        msgChatDb = null;
                        //db 读错误
                        string dbpath_error = dbpath.Substring(0, dbpath.Length - 3) + "Error-" + DateTime.Now.ToString().Replace("/", "-").Replace(":", "-").Replace(" ", "-") + ".db";
                        PathFunc.MoveFile(dbpath, dbpath_error);

                        // The fresh database gets an empty sync key, so message sync starts over
                        // from the beginning.
                        msgChatDb = MsgChatContext.CreateStorage(dbpath, "");

                        //创建ChatConfig
                        ChatConfig chatConfig = new ChatConfig();
                        chatConfig.dbUid = uid;
                        chatConfig.msgSyncKey = "";
                        chatConfig.version = 1;
                        _sSyncKey = "";
                        msgChatDb.Add(chatConfig);
                        msgChatDb.SaveChanges();

                        ReportDBQuality(2, "DB read failed", "IMDB");

                        LogHelper.LogInfo(String.Format("create cfg error!  uid:{0}", uid));
                    }
                    else
                    {
                        // Sync resumes from the stored key, and sessions are loaded into memory.
                        _sSyncKey = cfg.msgSyncKey;
                        ReadDataFromDB();
                    }
                }
                else
                {
                    msgChatDb = MsgChatContext.CreateStorage(dbpath, "");

                    //创建ChatConfig
                    ChatConfig chatConfig = new ChatConfig();
                    chatConfig.dbUid = uid;
                    chatConfig.msgSyncKey = "";
                    chatConfig.version = 1;
                    _sSyncKey = "";
                    msgChatDb.Add(chatConfig);
                    msgChatDb.SaveChanges();

                    LogHelper.LogInfo(String.Format("create db  uid:{0}", uid));
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 从DB中读取会话列表
        /// </summary>
        void ReadDataFromDB()
        {
            if (msgChatDb == null)
                return;

            // Official accompany data and customer-service group data are loaded before the
            // session list.
            LoadOfficialPeiWanData();
            LoadKeFuGroupData();

            try
            {
                msgChatDb.CreateIndex();

                // Sessions are read newest first by latest message time.
                var dbSessionList = msgChatDb.session.OrderByDescending(b => b.latestMsgTime);
                foreach (var session in dbSessionList)
                {
                    // A session whose id equals the user's own uid is skipped.
                    if (session.sessionId == IMService.Instance.lUid)
                        continue;
                    MsgSession data = new MsgSession();
                    data.lId = session.sessionId;
                    data.iNewMsgCount = session.newMsgCount;
                    data.iMsgShow = session.msgShow;
                    data.sTitle = session.title;
                    data.sIcon = session.icon;
                    data.iSessionType = session.sessionType;
                    data.iNotifySwitch = session.notifySwitch;
                    data.iRelation = session.relation;
                    data.iMsgSent = session.msgSent;
                    data.lLatestMsgId = session.latestMsgId;
                    data.iLatestMsgType = session.latestMsgType;
                    data.lLatestMsgTime = session.latestMsgTime;
                    data.sLatestMsgData = session.latestMsgData;

                    // When no preview is stored, the newest type 0 or 4 message within the first
                    // page supplies it, with the title preferred over the body. If none matches,
                    // the preview stays empty.
                    if (string.IsNullOrEmpty(data.sLatestMsgData))
                    {
                        var items = msgChatDb.chatItems.Where(c => c.sessionId == data.lId).OrderByDescending(c => c.time).Take(MAX_MSG_SHOW_PER_PAGE);
                        foreach (var item in items)
                        {
                            MsgItem msgItem = MessageParser.GetLocalMsgItemByDBData(item);
                            if (msgItem != null)
                            {
                                int iMsgType = msgItem.iDataType; //消息大类
                                if (0 == iMsgType || 4 == iMsgType)
                                {
                                    ZENTERIX.MsgCommType msgComm = msgItem.msgComm;
                                    data.sLatestMsgData = msgComm.sTitle.Length > 0 ? msgComm.sTitle : msgComm.sBody;
                                    break;
                                }
                            }
                        }
                    }
                    vAllMsgSession.Add(data);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// 读取Session数据
        /// </summary>
        public async Task LoadSessionMsgData(MsgSession session)
        {
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    _LoadSessionMsgData(session);
                    return 0;
                }, CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }

        }

        ///// <summary>
        ///// 读取Session数据
        ///// </summary>
        public void _LoadSessionMsgData(MsgSession session)
        {
            //查询数据库中此会话的消息记
            try
            {
                if (msgChatDb == null)
                    return;
                // At most DB_MAX_MSG_COUNT of the newest messages are read. They are reversed
                // below so the list runs oldest first.
                var items = msgChatDb.chatItems.Where(c => c.sessionId == session.lId).OrderByDescending(c => c.time).Take(DB_MAX_MSG_COUNT);
                var uiMsgList = new List<MsgItem>();
                foreach (var item in items)
                {
                    MsgItem msgItem = MessageParser.GetLocalMsgItemByDBData(item);
                    if (msgItem != null)
                    {
                        // Type 99 entries are recall records. They only register the recalled id
                        // and are never shown.
                        if (99 == msgItem.iDataType)
                        {
                            if (msgItem.lRecallMsgId > 0 && !dictAllRecallMsgId.ContainsKey(msgItem.lRecallMsgId))
                                dictAllRecallMsgId.Add(msgItem.lRecallMsgId, 0);
                        }
                        else
                        {
                            uiMsgList.Add(msgItem);
                        }
                    }

                }

                // If nothing was loaded, the session's existing in-memory list is left untouched.
                if (uiMsgList.Count == 0)
                    return;

                //倒转
                uiMsgList.Reverse();

                // Messages already in memory are appended after the loaded ones. If the first
                // in-memory item is already among the loaded ones, the lists overlap, and only ids
                // not yet present are added.
                if (session.vMsgItem != null && session.vMsgItem.Count > 0)
                {
                    //处理重复
                    MsgItem firstItem = session.vMsgItem.First();
                    if (uiMsgList.Any(i => i.lMsgId == firstItem.lMsgId))
                    {
                        foreach (var item in session.vMsgItem)
                        {
                            if (!uiMsgList.Any(i => i.lMsgId == item.lMsgId))
                            {
                                uiMsgList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        uiMsgList.AddRange(session.vMsgItem);
                    }
                }

                // The session's message list is replaced with the merged list.
                session.vMsgItem = uiMsgList;
            }
            catch (Exception e)
            {
                Trace.WriteLine("[DEV DBT] " + e.Message);
            }
        }


        /// <summary>
        /// 创建一个ChatItem对象
        /// </summary>
        /// <param name="item"></param>
        /// <param name="lSessionId">会话ID和表名一致</param>
        /// <param name="vData"></param>
        /// <returns></returns>
        public ChatItem CreateItemPar(MsgItem item, long lSessionId, List<byte> vData)
        {
            // The vData bytes are copied into a new array.
            var chatItem = new ChatItem
            {
                msgId = item.lMsgId,
                sessionId = lSessionId,
                sndrUid = item.lSndrUid,
                rcvrUid = item.lRcvrUid,
                type = item.iDataType,
                time = item.lTime,
                data = vData.ToArray(),
            };
            return chatItem;
        }

        /// <summary>
        /// 更新配置数据库
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="sSyncKey"></param>
        public async void UpdateMsgConfigTable(long uid, string sSyncKey)
        {
            // This is async void, so callers cannot await it or see its exceptions.
            await Task.Factory.StartNew(() =>
            {
                _UpdateMsgConfigTable(uid, sSyncKey);
                return 0;
            }, CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
        }
        /// <summary>
        /// Only an existing config row is updated. With no row for the uid, nothing is stored, and
        /// the in-memory sync key is cleared.
        /// </summary>
        private void _UpdateMsgConfigTable(long uid, string sSyncKey)
        {
            if (msgChatDb == null)
                return;
            try
            {
                var cfg = msgChatDb.config.SingleOrDefault(b => b.dbUid == uid);
                if (cfg != null)
                {
                    cfg.msgSyncKey = sSyncKey;
                }
                else
                {
                    //创建ChatConfig
                    ChatConfig chatConfig = new ChatConfig();
                    chatConfig.dbUid = uid;
                    chatConfig.msgSyncKey = "";
                    chatConfig.version = 1;
                    _sSyncKey = "";
                }
                msgChatDb.SaveChanges();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// Upserts by sessionId with one SaveChanges at the end. A failure on one session is logged
        /// so the rest are still saved.
        /// </summary>
        public void UpdateMsgSessionTableBatch(List<MsgSession> sessionList)
        {
            if (msgChatDb == null)
                return;
            try
            {
                foreach (MsgSession session in sessionList)
                {
                    try
                    {
                        // SingleOrDefault throws if two rows share the id. That is caught per
                        // session, and the session is skipped.
                        var chatSession = msgChatDb.session.SingleOrDefault(b => b.sessionId == session.lId);
                        if (chatSession == null)
                        {
                            var item = new ChatSession
                            {
                                sessionId = session.lId,
                                newMsgCount = session.iNewMsgCount,
                                msgShow = session.iMsgShow,
                                title = session.sTitle,
                                icon = session.sIcon,
                                sessionType = session.iSessionType,
                                notifySwitch = session.iNotifySwitch,
                                relation = session.iRelation,
                                msgSent = session.iMsgSent,
                                latestMsgId = session.lLatestMsgId,
                                latestMsgType = session.iLatestMsgType,
                                latestMsgTime = session.lLatestMsgTime,
                                latestMsgData = session.sLatestMsgData,
                            };
                            msgChatDb.Add(item);
                        }
                        else
                        {
                            chatSession.sessionId = session.lId;
                            chatSession.newMsgCount = session.iNewMsgCount;
                            chatSession.msgShow = session.iMsgShow;
                            chatSession.title = session.sTitle;
                            chatSession.icon = session.sIcon;
                            chatSession.sessionType = session.iSessionType;
                            chatSession.notifySwitch = session.iNotifySwitch;
                            chatSession.relation = session.iRelation;
                            chatSession.msgSent = session.iMsgSent;
                            chatSession.latestMsgId = session.lLatestMsgId;
                            chatSession.latestMsgType = session.iLatestMsgType;
                            chatSession.latestMsgTime = session.lLatestMsgTime;
                            chatSession.latestMsgData = session.sLatestMsgData;
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }
                msgChatDb.SaveChanges();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// 将消息写入会话
        /// 群消息，好友消息，短消息一样，不区分写入会话库的表名
        /// </summary>
        /// <param name="itemList"></param>
        public void UpdateMsgItemTableBatch(List<ChatItem> itemList)
        {
            if (msgChatDb == null)
                return;
            try
            {
                // If a msgId appears twice in the batch, only its first occurrence is written.
                Dictionary<long, ChatItem> dictMsgId = new Dictionary<long, ChatItem>();
                foreach (ChatItem chatItem in itemList)
                {
                    try
                    {
                        if (!dictMsgId.ContainsKey(chatItem.msgId))
                        {
                            dictMsgId.Add(chatItem.msgId, chatItem);

                            // Each message is looked up by msgId, and a missing one is inserted
                            // while an existing one is overwritten.
                            var chatItemDB = msgChatDb.chatItems.SingleOrDefault(b => b.msgId == chatItem.msgId);
                            if (chatItemDB == null)
                            {
                                var item = new ChatItem
                                {
                                    msgId = chatItem.msgId,
                                    sessionId = chatItem.sessionId,
                                    sndrUid = chatItem.sndrUid,
                                    rcvrUid = chatItem.rcvrUid,
                                    type = chatItem.type,
                                    time = chatItem.time,
                                    data = chatItem.data
                                };

                                msgChatDb.Add(item);
                            }
                            else
                            {
                                chatItemDB.msgId = chatItem.msgId;
                                chatItemDB.sessionId = chatItem.sessionId;
                                chatItemDB.sndrUid = chatItem.sndrUid;
                                chatItemDB.rcvrUid = chatItem.rcvrUid;
                                chatItemDB.time = chatItem.time;
                                chatItemDB.type = chatItem.type;
                                chatItemDB.data = chatItem.data;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }
                msgChatDb.SaveChanges();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 批量将保存会话和消息
        /// </summary>
        /// <param name="sessionList"></param>
        /// <param name="itemList"></param>
        public async void UpdateMsgTableBatch(List<MsgSession> sessionList, List<ChatItem> itemList)
        {
            await Task.Factory.StartNew(() =>
            {
                _UpdateMsgTableBatch(sessionList, itemList);
                return 0;
            }, CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
        }

        /// <summary>
        /// Same upsert as the two separate batch methods, but under one lock on the context and
        /// with a single SaveChanges for sessions and messages together.
        /// </summary>
        public void _UpdateMsgTableBatch(List<MsgSession> sessionList, List<ChatItem> itemList)
        {
            if (msgChatDb == null)
                return;
            lock (msgChatDb)
            {
                // An empty list skips its section, but SaveChanges still runs below.
                if (sessionList.Count > 0)
                {
                    try
                    {
                        foreach (MsgSession session in sessionList)
                        {
                            try
                            {
                                var chatSession = msgChatDb.session.SingleOrDefault(b => b.sessionId == session.lId);
                                if (chatSession == null)
                                {
                                    var item = new ChatSession
                                    {
                                        sessionId = session.lId,
                                        newMsgCount = session.iNewMsgCount,
                                        msgShow = session.iMsgShow,
                                        title = session.sTitle,
                                        icon = session.sIcon,
                                        sessionType = session.iSessionType,
                                        notifySwitch = session.iNotifySwitch,
                                        relation = session.iRelation,
                                        msgSent = session.iMsgSent,
                                        latestMsgId = session.lLatestMsgId,
                                        latestMsgType = session.iLatestMsgType,
                                        latestMsgTime = session.lLatestMsgTime,
                                        latestMsgData = session.sLatestMsgData,
                                    };
                                    msgChatDb.Add(item);
                                }
                                else
                                {
                                    chatSession.sessionId = session.lId;
                                    chatSession.newMsgCount = session.iNewMsgCount;
                                    chatSession.msgShow = session.iMsgShow;
                                    chatSession.title = session.sTitle;
                                    chatSession.icon = session.sIcon;
                                    chatSession.sessionType = session.iSessionType;
                                    chatSession.notifySwitch = session.iNotifySwitch;
                                    chatSession.relation = session.iRelation;
                                    chatSession.msgSent = session.iMsgSent;
                                    chatSession.latestMsgId = session.lLatestMsgId;
                                    chatSession.latestMsgType = session.iLatestMsgType;
                                    chatSession.latestMsgTime = session.lLatestMsgTime;
                                    chatSession.latestMsgData = session.sLatestMsgData;
                                }
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError(e.Message);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }


                if (itemList.Count > 0)
                {
                    try
                    {
                        Dictionary<long, ChatItem> dictMsgId = new Dictionary<long, ChatItem>();
                        foreach (ChatItem chatItem in itemList)
                        {
                            try
                            {
                                if (!dictMsgId.ContainsKey(chatItem.msgId))
                                {
                                    dictMsgId.Add(chatItem.msgId, chatItem);

                                    var chatItemDB = msgChatDb.chatItems.SingleOrDefault(b => b.msgId == chatItem.msgId);
                                    if (chatItemDB == null)
                                    {
                                        var item = new ChatItem
                                        {
                                            msgId = chatItem.msgId,
                                            sessionId = chatItem.sessionId,
                                            sndrUid = chatItem.sndrUid,
                                            rcvrUid = chatItem.rcvrUid,
                                            type = chatItem.type,
                                            time = chatItem.time,
                                            data = chatItem.data
                                        };

                                        msgChatDb.Add(item);
                                    }
                                    else
                                    {
                                        chatItemDB.msgId = chatItem.msgId;
                                        chatItemDB.sessionId = chatItem.sessionId;
                                        chatItemDB.sndrUid = chatItem.sndrUid;
                                        chatItemDB.rcvrUid = chatItem.rcvrUid;
                                        chatItemDB.time = chatItem.time;
                                        chatItemDB.type = chatItem.type;
                                        chatItemDB.data = chatItem.data;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError(e.Message);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }

                try
                {
                    msgChatDb.SaveChanges();
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            }
        }


        /// <summary>
        /// 将数据写会话表
        /// </summary>
        /// <param name="lId"></param>
        /// <param name="iNewMsgCount"></param>
        /// <returns></returns>
        public async void UpdateMsgSessionTable(long lId, int iNewMsgCount)
        {
            await Task.Factory.StartNew(() =>
            {
                _UpdateMsgSessionTable(lId, iNewMsgCount);
                return 0;
            }, CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
        }
        /// <summary>
        /// Each session's unread count is set to 0 in its own lookup and SaveChanges, all on the
        /// database scheduler.
        /// </summary>
        public async void UpdateMsgSessionTableReadBatch(List<MsgSession> sessionList)
        {
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    // One exception ends the loop, and sessions after it keep their stored count.
                    foreach(var session in sessionList)
                    {
                        _UpdateMsgSessionTable(session.lId, 0);
                    }
                }
                catch {}
                return 0;
            }, CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
        }

        private void _UpdateMsgSessionTable(long lId, int iNewMsgCount)
        {
            try
            {
                if (msgChatDb == null)
                    return;

                // If no row matches, nothing changes, but SaveChanges is still called.
                var chatSession = msgChatDb.session.SingleOrDefault(b => b.sessionId == lId);
                if (chatSession != null)
                {
                    chatSession.newMsgCount = iNewMsgCount;
                }
                msgChatDb.SaveChanges();
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// 删除会话的消息记录
        /// </summary>
        /// <param name="sessionId"></param>
        public async void DeleteSessionItem(long sessionId)
        {
            // This is async void like the other wrappers, so callers get no completion signal or
            // error.
            await Task.Factory.StartNew(() =>
            {
                _DeleteSessionItem(sessionId);
                return 0;
            }, CancellationToken.None, TaskCreationOptions.None, DBTaskScheduler.Current);
        }
    }
}
