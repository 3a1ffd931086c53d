/*
 * Command handlers for the IM view model's session list: mark every unread stranger session as
 * read, delete a session, open an order appeal window, open a message image in the system viewer,
 * and block features while live streaming. Before a session's unread count is cleared or the
 * session is removed, the same count is subtracted from the aggregate counters iNewMsgTotal and
 * strangerMsg.iNewMsgCount. Local state changes first, and the server requests follow off the UI
 * thread. Each command is built on the first get and cached in its backing field.
 */
using ZENTERIX;
using UIHelper = BelvaTra.UI.Helper;
using MsgSession = ZENROLIX.Model.MsgSession;
using MsgItem = ZENROLIX.Model.MsgItem;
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
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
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
        /// 一键全部已读
        /// </summary>
        public DelegateCommand ReadAllStrangerMsgCmd
        {
            get
            {
                // Clears the unread state of stranger sessions locally, then sends read requests
                // to the server in batches of at most 100 sessions.
                return _ReadAllStrangerMsgCmd ?? (_ReadAllStrangerMsgCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Stays null when no session has unread messages, which skips the
                        // background request step entirely.
                        List<List<MsgSession>> vSessionList = null;
                        foreach (var item in vStrangerMsgSession)
                        {
                            if (item.iNewMsgCount > 0)
                            {
                                if (vSessionList == null)
                                {
                                    vSessionList = new List<List<MsgSession>>();
                                    vSessionList.Add(new List<MsgSession>());
                                }
                                var lst = vSessionList[vSessionList.Count - 1];
                                // A batch that reaches 100 sessions starts a new one: 250 unread
                                // sessions give batches of 100, 100 and 50.
                                if (lst.Count >= 100)
                                {
                                    vSessionList.Add(new List<MsgSession>());
                                    lst = vSessionList[vSessionList.Count - 1];
                                }
                                lst.Add(item);

                                // Only sessions with iNotifySwitch 0 are subtracted from the
                                // counters, so sessions with that switch set are not subtracted
                                // here.
                                if (item.iNotifySwitch == 0)
                                {
                                    // A session in the stranger dictionary is taken off the
                                    // stranger aggregate, and off the global total only when
                                    // stranger notices are "on". Any other session is taken off
                                    // the global total alone.
                                    if (dictStrangerMsgSession.ContainsKey(item.lId))
                                    {
                                        if (sStrangerMsgNotice == "on")
                                        {
                                            iNewMsgTotal -= item.iNewMsgCount;
                                        }
                                        strangerMsg.iNewMsgCount -= item.iNewMsgCount;
                                    }
                                    else
                                    {
                                        iNewMsgTotal -= item.iNewMsgCount;
                                    }
                                }

                                // Reset only after the counters are adjusted, because the
                                // subtractions above read this count.
                                item.iNewMsgCount = 0;
                                item.visiNewMsg = Visibility.Collapsed;
                            }
                        }
                        _strangerMsgCtrl?.RefreshUI();

                        if (vSessionList != null)
                        {
                            // The requests run on a pool task with a 2 second pause after every
                            // batch, so three batches take at least six seconds plus request time.
                            Task.Run(new Action(() =>
                            {
                                try
                                {
                                    foreach (var lst in vSessionList)
                                    {
                                        ReqReadMsgBatch(lst);

                                        System.Threading.Thread.Sleep(2 * 1000);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.LogError(String.Format("ReadAllStrangerMsgCmd error：{0}", ex));
                                }

                            }));
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }));
            }
        }


        /// <summary>
        /// 删除会话
        /// </summary>
        public DelegateCommand deleteSessionCmd
        {
            get
            {
                return _deleteSessionCmd ?? (_deleteSessionCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Zero means no session is pending deletion.
                        if (deleteSessionId == 0)
                            return;

                        long lSessionId = deleteSessionId;

                        if (dictMsgSession.TryGetValue(lSessionId, out MsgSession session))
                        {
                            // The session's latest message id is read before local removal is
                            // queued and sent with the delete-mark request.
                            long lHwmSeqId = session.lLatestMsgId;
                            DoDelSessionById(lSessionId);

                            ReqMarkDelSession(lSessionId, lHwmSeqId);
                        }
                        // Cleared whether or not the session was found, so a stale id is not
                        // deleted twice.
                        deleteSessionId = 0;

                    }
                    catch (Exception e)
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// Queues UI-side removal on the dispatcher and, separately, DeleteSessionItem on the
        /// thread pool. The two are queued independently and their relative order is not fixed by
        /// this code.
        /// </summary>
        void DoDelSessionById(long lSessionId)
        {
            Application.Current.Dispatcher.InvokeAsync(new Action(() =>
            {
                try
                {
                    bool bExist = false;

                    if (dictMsgSession.ContainsKey(lSessionId))
                    {
                        bExist = true;
                        MsgSession curSession = dictMsgSession[lSessionId];
                        // Stranger sessions are removed from the stranger list and dictionary, and
                        // the stranger summary is refreshed. Other sessions are removed from the
                        // friend list and its map. The unread counters are adjusted by the same
                        // rules as the read-all command.
                        if (dictStrangerMsgSession.ContainsKey(lSessionId))
                        {
                            if (curSession.iNewMsgCount > 0 && curSession.iNotifySwitch == 0)
                            {
                                strangerMsg.iNewMsgCount -= curSession.iNewMsgCount;
                                if (sStrangerMsgNotice == "on")
                                {
                                    iNewMsgTotal -= curSession.iNewMsgCount;
                                }
                            }

                            // The list entry is found through the dictionary's object, so both
                            // containers must hold the same instance.
                            vStrangerMsgSession.Remove(dictStrangerMsgSession[lSessionId]);
                            dictStrangerMsgSession.Remove(lSessionId);

                            UpdateStrangerLatestMsg();
                        }
                        else
                        {
                            if (curSession.iNewMsgCount > 0 && curSession.iNotifySwitch == 0)
                            {
                                iNewMsgTotal -= curSession.iNewMsgCount;
                            }

                            vFriendMsgSession.Remove(dictMsgSession[lSessionId]);
                            mapUIFriendMsgSession.Remove(lSessionId);
                        }

                        // dictMsgSession is cleared last because both branches above read the
                        // session through it.
                        dictMsgSession.Remove(lSessionId);
                    }

                    // Runs even when the session was not in the dictionary, so deleting the open
                    // conversation always resets the selection to an empty session.
                    if (lSessionId == curMsgSession.lId)
                    {
                        eMsgMode = MsgMode.MM_Unselected;
                        sCurNick = "";
                        curMsgSession = new MsgSession();
                    }

                    LogHelper.LogInfo(String.Format("删除会话 session id:{0}, bExist:{1}, uid:{2}", lSessionId, bExist, IMService.Instance.lUid));
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }));

            ThreadPool.QueueUserWorkItem((state1) =>
            {
                DeleteSessionItem(lSessionId);
            });
        }

        /// <summary>
        /// 打开陪玩接单申请
        /// </summary>
        public DelegateCommand JiaoYouOrderNotifyCmd
        {
            get
            {
                // Expects an AccompanyOrderNotifyItem whose order info and order base are present,
                // and silently ignores anything else.
                return _jiaoYouOrderNotifyCmd ?? (_jiaoYouOrderNotifyCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj == null)
                            return;
                        AccompanyOrderNotifyItem item = obj as AccompanyOrderNotifyItem;
                        if (item == null || item.acOrderInfo == null || item.acOrderInfo.tOrderBase == null)
                            return;

                        // The request carries the order id and the IM window handle. It is
                        // Jce-serialized and posted on the message bus under the message object's
                        // string form.
                        VelreNex.DraroRia.toShowAccompanyOrderApealWindow msgToSend = new VelreNex.DraroRia.toShowAccompanyOrderApealWindow();
                        msgToSend.sOrderId = item.acOrderInfo.tOrderBase.sId;
                        msgToSend.lWnd = UIHelper.WindowToLong(ImWin);
                        JceOutputStream oos = new JceOutputStream();
                        msgToSend.WriteTo(oos);
                        IMService.Instance.MsgBus.PostMsg(msgToSend.ToString(), oos.toByteArray());
                    }
                    catch
                    {
                    }
                }));
            }
        }


        /// <summary>
        /// 请求打开图片
        /// </summary>
        public DelegateCommand OpenLocalImageCmd
        {
            get
            {
                return _openLocalImageCmd ?? (_openLocalImageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj == null)
                            return;
                        MsgItem item = obj as MsgItem;
                        if (item == null || item.imgPic == null)
                            return;

                        // Encoding, file writing and launching run on a background thread, which
                        // does not keep the process alive on exit.
                        new Thread(() =>
                        {
                            try
                            {
                                string sUrl = item.msgComm.sPic;
                                string sLocalPath = GetCommonMsgImageLocalCachePath(sUrl);
                                if (string.IsNullOrEmpty(sLocalPath))
                                    return;

                                // An existing cached file for the URL is reused. Otherwise the
                                // in-memory image is encoded as PNG into the cache directory,
                                // which is created if needed.
                                if (!File.Exists(sLocalPath))
                                {
                                    string sDir = Path.GetDirectoryName(sLocalPath);
                                    if (!Directory.Exists(sDir))
                                    {
                                        Directory.CreateDirectory(sDir);
                                    }

                                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                                    encoder.Frames.Add(BitmapFrame.Create(item.imgPic));
                                    using (FileStream filestream = new FileStream(sLocalPath, FileMode.Create))
                                    {
                                        encoder.Save(filestream);
                                    }
                                    Thread.Sleep(500);
                                }

                                LogHelper.LogInfo("open local image: url:" + sUrl + ", path:" + sLocalPath);

                                ProcessStartInfo startInfo = new ProcessStartInfo();
                                startInfo.FileName = sLocalPath;
                                startInfo.UseShellExecute = true;
                                // UseShellExecute lets the shell open the PNG with whatever
                                // program is associated with that file type.
                                Process.Start(startInfo);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.Message);
                            }
                        })
                        { IsBackground = true }.Start();
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// Maps a message image URL to a fixed temp path named by the MD5 of the URL, so the same
        /// URL always hits the same cache file. Returns an empty string on any exception, and the
        /// caller then aborts.
        /// </summary>
        string GetCommonMsgImageLocalCachePath(string sUrl)
        {
            string sLocalPath = "";
            try
            {
                string sFilename = sUrl;
                // The URL is passed by ref and the variable is overwritten with the hash.
                sFilename = StringTools.GetStringMD5(ref sFilename);

                string sDir = Path.GetTempPath();
                // For example, the result is <temp>\ZenterixIMImg\<md5 of url>.png.
                sLocalPath = Path.Combine(Path.Combine(sDir, "ZenterixIMImg"), sFilename + ".png");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return sLocalPath;
        }

        /// <summary>
        /// 有主播正在直播中，阻止部分功能，return true 则终止程序
        /// </summary>
        /// <returns></returns>
        public bool CheckAndShowMsgBoxIfAnchorLiving(bool bCloseMsgSession = true)
        {
            try
            {
                // Blocks the feature when an anchor is live or iStartModel is 1. The return value
                // true tells the caller to stop.
                if (bIsAnchorLiving || iStartModel == 1)
                {
                    //关闭主页显示
                    if (bCloseMsgSession)
                    {
                        eMsgMode = MsgMode.MM_Unselected;
                        sCurNick = "";
                        curMsgSession = new MsgSession();
                    }

                    // The box shows only a confirm button and is shown asynchronously, so the
                    // method returns true without waiting for the user.
                    MsgBoxOption option = new MsgBoxOption();
                    option.MsgText = "您正在直播中，暂不支持该功能！";
                    option.CancelVisible = false;
                    ZENROLIX.MsgBox.MessageBox.Instance.ShowAsync(option);

                    return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            // Also reached after an exception, so a failed check lets the feature proceed.
            return false;
        }

        /// <summary>
        /// 是否为测试环境
        /// </summary>
        public bool IsInTestEnvironment()
        {
            // Reads the environment flag held by the IMService singleton.
            return IMService.Instance.bDevEnv;
        }
    }
}
