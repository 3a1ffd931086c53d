using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Wup;
using Wup.Jce;

namespace Zenterix.ChatView.Module.Activity
{
    public class ActivityVM : ViewModelBase
    {
        public ViewModel.ChatViewVM ChatVM
        {
            get; set;
        }

        private long m_lCurPid;

        private VelreNex.WelriVo.EnterToLiveChat tRoomInfo;

        private bool _bHasActivity;
        public bool bInitUI { get; set; }//预留面板有没有加载完成
        public bool bHasActivity
        {
            get { return _bHasActivity; }
            set { base.Set<bool>("bHasActivity", ref _bHasActivity, value); }
        }


        /// <summary>
        /// 活动的父容器，IOC注入
        /// </summary>
        public Grid ParentGrid { get; set; }

        /// <summary>
        /// 记录当前活动dll的hash值
        /// </summary>
        string sCurDllHash = "";
        string sCurDllPath = "";
        string sCurZipPath = "";

        /// <summary>
        /// 活动dll缓存
        /// </summary>
        Dictionary<string, ActivityItem> vActivityDict = new Dictionary<string, ActivityItem>();

        /// <summary>
        /// PIPE总线消息
        /// </summary>
        private ActivityMsgBus m_bus;

        public ActivityVM()
        {
            m_bus = new ActivityMsgBus();
            m_bus.InvokeBusRecv = new Action<JceStruct, IMsgBus>(SetBusRecv);
            m_bus?.RegiserMsg();
        }

        /// <summary>
        /// 处理PIPE消息
        /// </summary>
        /// <param name="jceStruct"></param>
        /// <param name="sender"></param>
        private void SetBusRecv(JceStruct jceStruct, IMsgBus sender)
        {
            try
            {
                if (jceStruct.GetType().ToString() == typeof(VelreNex.NORRORIA.Activity.DownloadActivityRsp).ToString())
                {
                    VelreNex.NORRORIA.Activity.DownloadActivityRsp rsp = WupHelper.JceToResp<VelreNex.NORRORIA.Activity.DownloadActivityRsp>(jceStruct);
                    if (rsp == null || string.IsNullOrEmpty(rsp.sZipPath))
                    {
                        LogHelper.LogError("下载回包为空 zipPath=" + rsp?.sZipPath);
                        return;
                    }
                    string sDllPath = rsp.sZipPath.Substring(0, rsp.sZipPath.Length - 4) + "\\netcore\\Zenterix.ActivityModule.dll";
                    if (rsp.iSucceed == 0)
                    {
                        LogHelper.LogInfo("下载活动Dll成功，dllPath=" + sDllPath);
                        LoadActivity(sDllPath);
                    }
                    else
                    {
                        string msgstr = "下载活动Dll失败，dllPath=" + sDllPath + ",dllUrl=";
                        foreach (string sUrl in rsp.vDownloadUrl)
                        {
                            msgstr += sUrl + " ";
                        }
                        LogHelper.LogError(msgstr);
                    }
                }
                else if (jceStruct.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterWatch).ToString()
                    && !WupHelper.JceToResp<VelreNex.SolvoVo.EnterWatch>(jceStruct).bEnter)
                {
                    HideActivity("");
                }
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// 加载目标直播间活动
        /// </summary>
        /// <param name="toLiveChat"></param>
        public void SetActivityBeginLiving(VelreNex.WelriVo.EnterToLiveChat toLiveChat)
        {
            try
            {
                tRoomInfo = toLiveChat;
                if (CheckLoadTestDll())
                {
                    return;
                }
                if (toLiveChat.bEnter)
                {
                    ReqActivity(toLiveChat);
                }
                else
                {
                    HideActivity("");
                }
                this.m_lCurPid = toLiveChat.lPid;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }

        /// <summary>
        /// 请求活动面板
        /// </summary>
        /// <param name="toLiveChat"></param>
        private void ReqActivity(VelreNex.WelriVo.EnterToLiveChat toLiveChat)
        {
            try
            {
                var activityReq = new ZENTERIX.ActivityDllNewReq()
                {
                    tUserId = FXService.Instance.UserId(),
                    lPid = toLiveChat.lPid,
                    iGameId = toLiveChat.iGameId
                };
                UniPacket reqPacket = WupHelper.MakeupPacket(activityReq, "ActivityUIServer", "getActivityDllNew");
                TafReq _req = new TafReq();
                _req.reqPack = reqPacket;
                _req.OnCallRsp += (obj) =>
                {
                    try
                    {
                        if (obj.iSuccess != 0)
                        {
                            bHasActivity = false;
                            LogHelper.LogError("ActivityDllNewReq rsp is null,iSuccess=," + obj.iSuccess.ToString());
                            return;
                        }
                        ZENTERIX.ActivityDllNewRsp rspBody = WupHelper.PacketToResp<ZENTERIX.ActivityDllNewRsp>(obj.rspPack);
                        OnActivityDllRsp(rspBody);
                    }
                    catch { }
                };
                NetService.Instance.Req(_req);
                LogHelper.LogInfo($"ActivityDllNewReq(请求活动面板) lPid={toLiveChat.lPid}, iGameId={toLiveChat.iGameId}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }

        /// <summary>
        /// 检查是否命中本地活动dll
        /// </summary>
        /// <returns></returns>
        private bool CheckLoadTestDll()
        {
#if !DEBUG
            return false;
#endif
            try
            {
                StringBuilder sbuilder = new StringBuilder(1024);
                Win32.GetPrivateProfileString("DebugOption", "NEWDLLPath", "", sbuilder, 1024, "C:\\huyatest1111.test");
                string sBuilder = sbuilder.ToString();
                if (string.IsNullOrEmpty(sBuilder))
                {
                    return false;
                }
                sBuilder += "\\netcore\\Zenterix.ActivityModule.dll";
                if (System.IO.File.Exists(sBuilder))
                {
                    if (!bInitUI)
                    {
                        InitUI(LoadActivity, sBuilder);
                    }
                    else
                    {
                        LoadActivity(sBuilder);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// 这里有个坑，在IOC模块启动的时候，控件还没加载完成，因此需要等待活动主控件加载完成才上控件
        /// </summary>
        /// <param name="action"></param>
        /// <param name="param"></param>
        private void InitUI(Action<object> action, object param)
        {
            try
            {
                Task.Run(() =>
                {
                    try
                    {
                        int iWaitSpan = 0;
                        bool bOut = false;
                        do
                        {
                            Thread.Sleep(100);
                            if (bInitUI)
                            {
                                break;
                            }
                            iWaitSpan += 100;
                            if (iWaitSpan >= 10000)
                            {
                                bOut = true;
                            }
                        } while (!bOut);
                        if (!bOut)
                        {
                            action?.Invoke(param);
                        }
                        else
                        {
                            LogHelper.LogError("活动预留面板加载超时");
                        }
                    }
                    catch { }
                });
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// 加载dll
        /// </summary>
        /// <param name="obj"></param>
        private void LoadActivity(object obj)
        {
            string dllPath = obj.ToString();
            try
            {
                if (!System.IO.File.Exists(dllPath))
                {
                    LogHelper.LogError("文件不存在 dllPath=" + dllPath);
                    return;
                }

                if (dllPath != sCurDllPath)
                {
                    HideActivity(sCurDllPath);
                    sCurDllPath = dllPath;
                }


                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (vActivityDict.ContainsKey(dllPath))
                        {
                            vActivityDict[dllPath].notifyMethod?.Invoke(null, new object[] { tRoomInfo });
                            vActivityDict[dllPath].frameElement.Visibility = Visibility.Visible;
                            bHasActivity = true;

                        }
                        else
                        {
                            Assembly _assembly = Assembly.LoadFile(dllPath);
                            if (_assembly != null)
                            {
                                foreach (Type _type in _assembly.GetTypes())
                                {
                                    if (_type.Name == "ActivityImpl")
                                    {
                                        System.Reflection.MethodInfo _methodCreateView = _type.GetMethod("CreateView");
                                        System.Reflection.MethodInfo _methodNotify = _type.GetMethod("NotifyActivity");
                                        if (_methodCreateView != null && _methodNotify != null)
                                        {
                                            FrameworkElement _frameElement = _methodCreateView.Invoke(null, null) as System.Windows.FrameworkElement;
                                            if (_frameElement != null)
                                            {
                                                _methodNotify?.Invoke(null, new object[] { tRoomInfo });
                                                _frameElement.Visibility = Visibility.Visible;

                                                //判断是否和父容器（ActivityGrid相同！否则移动到目标容器                                                                      
                                                if (_frameElement.Parent == null)
                                                {
                                                    ParentGrid.Children.Add(_frameElement);
                                                }
                                                else if (_frameElement.Parent != ParentGrid)
                                                {
                                                    Grid _parent = _frameElement.Parent as Grid;
                                                    if (_parent != null)
                                                    {
                                                        _parent.Children.Remove(_frameElement);
                                                        ParentGrid.Children.Add(_frameElement);
                                                    }
                                                }
                                                bHasActivity = true;

                                                ActivityItem _item = new ActivityItem();
                                                _item.frameElement = _frameElement;
                                                _item.notifyMethod = _methodNotify;
                                                vActivityDict.Add(dllPath, _item);
                                                LogHelper.LogInfo("加载活动Dll成功，dllPath=" + dllPath);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message.ToString() + " dllPath=" + dllPath);
                    }
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString() + " dllPath=" + dllPath);
            }
        }

        /// <summary>
        /// 请求活动面板回包 ActivityDllNewRsp
        /// </summary>
        /// <param name="rsp"></param>
        private void OnActivityDllRsp(ZENTERIX.ActivityDllNewRsp rsp)
        {
            try
            {
                if (rsp != null && rsp.vDllUrl != null && rsp.vDllUrl.Count > 0)
                {
                    if (!bInitUI)
                    {
                        InitUI(HandleActivityDllRsp, rsp);
                    }
                    else
                    {
                        HandleActivityDllRsp(rsp);
                    }
                }
                else
                {
                    HideActivity("");
                }
            }
            catch
            {

            }
        }
        private void HandleActivityDllRsp(object obj)
        {
            ZENTERIX.ActivityDllNewRsp rsp = (ZENTERIX.ActivityDllNewRsp)obj;
            try
            {
                string sDllPath = sCurDllPath;
                if (sCurDllHash != rsp.sHASH)
                {
                    sCurDllHash = rsp.sHASH;//缓存hash值避免反复下载
                    string dirPath = System.IO.Path.GetTempPath() + rsp.sHASH;
                    sCurZipPath = dirPath + ".zip";
                    sDllPath = dirPath + "\\netcore\\Zenterix.ActivityModule.dll";
                }
                if (System.IO.File.Exists(sDllPath))
                {
                    LogHelper.LogInfo("活动文件已存在 dllPath=" + sDllPath + " dllHash=" + sCurDllHash);
                    LoadActivity(sDllPath);
                }
                else
                {
                    DownloadActivity(rsp.vDllUrl, sCurDllHash, sCurZipPath);
                }
                LogHelper.LogInfo($"ActivityDllNewRsp sDllPath={sDllPath} sHash={rsp.sHASH} count={rsp.vDllUrl.Count}");
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// 下载hyact文件
        /// </summary>
        /// <param name="vUrl"></param>
        /// <param name="sDllHash"></param>
        /// <param name="sZipPath"></param>
        private void DownloadActivity(List<string> vUrl, string sDllHash, string sZipPath)
        {
            try
            {
                var reqBody = new VelreNex.NORRORIA.Activity.DownloadActivityReq();
                reqBody.sSavePath = sZipPath;
                reqBody.vDownloadUrl = vUrl;
                reqBody.sFileMd5 = sDllHash;
                m_bus.PostMsg(reqBody);
            }
            catch (Exception e) { }
        }
        /// <summary>
        /// 隐藏活动控件
        /// </summary>
        /// <param name="sDllPath"></param>
        private void HideActivity(string sDllPath = "")
        {
            try
            {
                if (string.IsNullOrEmpty(sDllPath))
                {
                    sDllPath = sCurDllPath;
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    if (vActivityDict.ContainsKey(sDllPath))
                    {
                        bHasActivity = false;
                        vActivityDict[sDllPath].frameElement.Visibility = Visibility.Collapsed;

                        //高度置0 防止占位
                        VelreNex.WelriVo.ActivityPanelTopReserve req = new VelreNex.WelriVo.ActivityPanelTopReserve();
                        req.iHeight = 0;
                        m_bus?.PostMsg(req);
                    }
                    LogHelper.LogInfo("隐藏活动面板");
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }

        private long GetPid()
        {
            return m_lCurPid;
        }

        private long GetUid()
        {
            return FXService.Instance.UserId().lUid;
        }

        private class Win32
        {
            [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileString")]
            public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        }

        public class ProxyObject : MarshalByRefObject
        {
            public Assembly assembly { get; set; }

            public void LoadAssembly(string sName)
            {
                assembly = Assembly.LoadFile(sName);
            }
        }
    }
}
