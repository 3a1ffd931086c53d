using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MiniProgram.Api.Util;
using Zenterix.MsgBus;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Net;

namespace Zenterix.RoomInteractive.Activity
{
    /// <summary>
    /// 活动管理
    /// </summary>
    public class ActivityMangerFunc
    {
        public Grid AvtivityLayout { get; set; }
        private class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        }
        class ActivityModelItem
        {
            public MethodInfo notifyMethod
            {
                get; set;
            }
            public FrameworkElement frameElement
            {
                get; set;
            }
        }
        private DownLoadImpl _downLoadImpl;
        private UnCompressImpl _uncompressImpl;
        private string sCurActivity = "";
        Dictionary<string, ActivityModelItem> dictActivity = new Dictionary<string, ActivityModelItem>();
        private string sTempPath = "";
        private string sZipPath = "";
        private string sDllDir = "";
        private string sDllPath = "";
        private string sHash = "";
        private int iActivityId;
        private int iStartIndex;
        private int iuncompressTryCount;
        private int iuncompressMaxCount = 3;
        private List<string> vDownUri = null;
        private int iCurGameId;
        public ActivityMangerFunc(object avtivityLayout)
        {
            try
            {
                this.AvtivityLayout = (Grid)avtivityLayout;
                _downLoadImpl = new DownLoadImpl();
                _downLoadImpl.EventSucceed += DownLoadImpl_EventSucceed;
                _downLoadImpl.EventFailure += DownLoadImpl_EventFailure;
                _uncompressImpl = new UnCompressImpl();
                _uncompressImpl.EventSucceed += UncompressImpl_EventSucceed;
                _uncompressImpl.EventFailure += UncompressImpl_EventFailure;

                DirectoryInfo temppath = new DirectoryInfo(Environment.GetEnvironmentVariable("TEMP"));

                sTempPath = temppath.FullName + "\\";
                _initAction();
            }
            catch
            {

            }
        }

        public void DoRunActivity(bool start)
        {
            if (start)
            {
                LoadActivity();
            }
            else
            {
                HideActivityAssembly();
            }
        }

        private void LoadActivity()
        {
            try
            {
                global::MsgBus.CenterInfo center = CenterInfo.Instance;
                if (TestLoadDeBugPath())
                {
                    return;
                }

                ReqActivity(center.lRoomTid, center.lRoomSid, center.lRoomPid, center.iRoomGameID);
            }
            catch { }
        }

        private void _initAction()
        {
            try
            {
                UIDispatcher.Instance.RegisterAsync(typeof(Zenterix.MsgBus.UPWork.SwitchRoom).ToString(), (obj) =>
                {
                    try
                    {
                        Zenterix.MsgBus.UPWork.SwitchRoom sw = obj as Zenterix.MsgBus.UPWork.SwitchRoom;
                        if (sw != null)
                        {
                            long lPid = sw.lPid;
                            long lTid = sw.lTid;
                            long lSid = sw.lSid;
                            CenterInfo.Instance.lRoomPid = lPid;
                            CenterInfo.Instance.lRoomTid = lTid;
                            CenterInfo.Instance.lRoomSid = lSid;
                            HideActivityAssembly();
                        }
                    }
                    catch
                    {

                    }
                });
            }
            catch { }
        }
        private void UncompressImpl_EventFailure(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(sZipPath) && iuncompressTryCount < iuncompressMaxCount)
                {
                    iuncompressTryCount++;
                    _uncompressImpl.UnCompress(sZipPath, sDllDir);
                    Logging.Impl.Error(string.Format("UncompressImpl_EventFailure Re UnCompress try Count {0}", iuncompressTryCount));
                    return;
                }
                iuncompressTryCount = 0;
                if (vDownUri != null && vDownUri.Count > iStartIndex)
                {
                    _downLoadImpl.Download(vDownUri[iStartIndex], sZipPath);
                    Logging.Impl.Error(string.Format("UncompressImpl_EventFailure Re Download"));
                }
                iStartIndex++;
            }
            catch
            {

            }
        }
        private void UncompressImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                LoadActivityAssembly(sDllPath);
                Logging.Impl.Info(string.Format("UncompressImpl_EventSucceed"));
            }
            catch
            {

            }
        }
        private void DownLoadImpl_EventFailure(object sender, EventArgs e)
        {
            try
            {
                iStartIndex++;
                if (vDownUri != null && vDownUri.Count > iStartIndex)
                {
                    _downLoadImpl.Download(vDownUri[iStartIndex], sZipPath);
                    Logging.Impl.Error(string.Format("DownLoadImpl_EventFailure {0}", vDownUri[iStartIndex]));
                }
            }
            catch
            {

            }
        }

        private void DownLoadImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                if (Md5Impl.GetMD5HashFromFile(sZipPath).ToUpper() == sHash.ToUpper())
                {
                    _uncompressImpl.UnCompress(sZipPath, sDllDir);
                    Logging.Impl.Info(string.Format("DownLoadImpl_EventSucceed md5={0}", sHash));
                }
                else
                {
                    if (vDownUri != null && vDownUri.Count > iStartIndex)
                    {
                        _downLoadImpl.Download(vDownUri[iStartIndex], sZipPath);
                    }
                    iStartIndex++;
                    Logging.Impl.Info(string.Format("DownLoadImpl_EventSucceed Redownload"));

                }
            }
            catch
            {

            }
        }
        public bool TestLoadDeBugPath()
        {
#if !DEBUG
            return false;
#endif
            StringBuilder temp = new StringBuilder(1024);
            Win32.GetPrivateProfileString("DebugOption", "NEWDLLPath", "", temp, 1024, "C:\\huyatest1111.test");
            string dllPath = temp.ToString();
            if (dllPath.Length < 4)
            {
                return false;
            }
            dllPath += "\\netcoreapp3.1\\Zenterix.ActivityModule.dll";
            if (File.Exists(dllPath))
            {
                LoadActivityAssembly(dllPath);
                sDllPath = dllPath;
                return true;
            }
            return false;
        }
        public bool StartDownload(List<string> vPaths, string hashkey)
        {
            try
            {
                if (vPaths.Count <= 0)
                {
                    return false;
                }
                if (sHash != hashkey)
                {
                    sHash = hashkey;
                    sDllDir = sTempPath + sHash;
                    sZipPath = sDllDir + ".zip";
                    sDllPath = sDllDir + "\\netcoreapp3.1\\Zenterix.ActivityModule.dll";

                }

                if (File.Exists(sDllPath))
                {
                    LoadActivityAssembly(sDllPath);
                    Logging.Impl.Error(string.Format("StartActivityAction File.Exists "));
                    return true;
                }

                iStartIndex = 0;
                vDownUri = vPaths;
                _downLoadImpl.Download(vPaths[iStartIndex], sZipPath);
                Logging.Impl.Error(string.Format("DownLoadImpl.Download vPaths={0} sZipPath={1} ", vPaths[iStartIndex], sZipPath));
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        public void ReqActivity(long tid, long sid, long pid, int gameid)
        {
            try
            {
                ZENTERIX.ActivityDllNewReq runModeReq = new ZENTERIX.ActivityDllNewReq();
                runModeReq.tUserId = CenterInfo.Instance.UserId();
                runModeReq.lTid = tid;
                runModeReq.lSid = sid;
                runModeReq.lPid = pid;
                runModeReq.iGameId = gameid;
                Logging.Impl.Info(string.Format("ActivityDllNewReq(请求活动面板DLL) lTid={0},lSid={1},lPid={2},iGameId={3}", runModeReq.lTid, runModeReq.lSid, runModeReq.lPid, runModeReq.iGameId));

                var pack = Wup.WupHelper.MakeupPacket(runModeReq, "ActivityUIServer", "getActivityDllNew");
                NetImpl.Req(new TafReq
                {
                    Pack = pack, //需要返回结果的请求
                    ActOnCall = (rsObj, id, iResult, context) =>
                    {
                        try
                        {
                            var resp = Wup.WupHelper.PacketToResp<ZENTERIX.ActivityDllNewRsp>(rsObj);
                            if (resp != null && resp.vDllUrl != null && resp.vDllUrl.Count > 0)
                            {
                                iActivityId = resp.iActivityId;
                                StartDownload(resp.vDllUrl, resp.sHASH);
                                Logging.Impl.Info(string.Format("ActivityDllNewRsp iActivityId={0}, sHASH={1}, Count={2}", resp.iActivityId, resp.sHASH, resp.vDllUrl.Count));
                            }
                            else
                            {
                                HideActivityAssembly();
                                Logging.Impl.Info("ActivityDllNewRsp 当前没有活动模块");
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }
        private void HideActivityAssembly()
        {
            try
            {
                if (sCurActivity != "")
                {
                    if (dictActivity.ContainsKey(sCurActivity))
                    {
                        string sHideActivity = sCurActivity;
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                dictActivity[sHideActivity].frameElement.Visibility = Visibility.Hidden;
                                this.AvtivityLayout.Visibility = Visibility.Hidden;
                            }
                            catch
                            {

                            }
                        });
                    }

                    sCurActivity = "";
                }

                Logging.Impl.Info("--HideActivityAssembly--隐藏活动面板");
            }
            catch (Exception ex)
            {
            }
        }

        private void LoadActivityAssembly(string sDllPath)
        {
            try
            {
                lock (sCurActivity)
                {
                    if (sCurActivity == sDllPath)
                    {
                        return;
                    }
                    if (sCurActivity != "")
                    {
                        this.HideActivityAssembly();
                    }
                    sCurActivity = sDllPath;
                }
                lock (dictActivity)
                {
                    if (!dictActivity.ContainsKey(sDllPath))
                    {
                        FrameworkElement activifyFr = null;
                        Assembly asmb = Assembly.LoadFile(sDllPath);
                        if (asmb != null)
                        {
                            Type[] types = asmb.GetTypes();
                            if (types != null)
                            {
                                foreach (Type t in types)
                                {
                                    if (t.Name == "ActivityImpl")
                                    {
                                       
                                        MethodInfo method = t.GetMethod("CreateView");
                                        MethodInfo notifyMethod = t.GetMethod("NotifyActivity");
                                        if (method != null && notifyMethod != null)
                                        {
                                            DispatcherHelper.InvokeOnUIAsync(() =>
                                            {
                                                try
                                                {
                                                    activifyFr = method.Invoke(null, null) as FrameworkElement;
                                                    if (activifyFr != null)
                                                    {
                                                        this.AvtivityLayout.Visibility = Visibility.Visible;
                                                        this.AvtivityLayout.Children.Add(activifyFr);
                                                        ActivityModelItem item = new ActivityModelItem();
                                                        item.frameElement = activifyFr;
                                                        item.notifyMethod = notifyMethod;
                                                        dictActivity.Add(sDllPath, item);
                                                        notifyMethod?.Invoke(null, new object[] { iActivityId });
                                                    }
                                                    Logging.Impl.Info(" LoadActivityAssembly succend(加载活动DLL成功) dllPath=" + sDllPath);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Logging.Impl.Exception(ex.Message.ToString());
                                                }
                                            });
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (dictActivity[sDllPath] != null)
                    {
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                dictActivity[sDllPath].notifyMethod?.Invoke(null, new object[] { iActivityId });
                                dictActivity[sDllPath].frameElement.Visibility = Visibility.Visible;
                                this.AvtivityLayout.Visibility = Visibility.Visible;
                            }
                            catch { }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message.ToString());
            }
        }
    }
}
