/*
 * Starts the audio-room process and links it to a host process. Run calls Init, which needs a
 * serialized ProcessStartParam as the first command-line argument. Init opens a named pipe server
 * when that parameter names a pipe and starts the network and reporting services; only then does
 * Run create the main window. Host messages arrive on the pipe as PrimaryProtocol packets and
 * update the shared identity in UserService and FXService, while SendPipe writes the other way. A
 * signal handler registered in Init can start a log upload, which first fetches a feedback id over
 * HTTP.
 */
using AudioRoomSDK;
using PeldaVo.Base;
using PeldaVo.Base.Data;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Protocal.SecPack;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using BelvaTra.UI.UserControls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using VelreNex.AudioRoom;
using AudioRoomShare;
using AudioRoomShare.Jce;
using VelreNex.NORRORIA;
using WHitBoxWindow;
using Timer = System.Timers.Timer;
using VelreNex.AudioRoom.Player;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Protocal.SecPack.SecPack;

namespace PeldaVo.MainFrame
{
    public class ModInterface
    {
        /// <summary>
        /// Both flags start false and are set true in two places: the login flag after a pipe login
        /// is verified, the signal flag after a signal connection is verified. Together they let
        /// repeated, unchanged login packets skip verification.
        /// </summary>
        private static bool bLoginVerifyTokened { get; set; } = false;
        private static bool bSignalVerifyTokened { get; set; } = false;

        /// <summary>
        /// Stays null when no pipe name was passed, and SendPipe then sends nothing.
        /// </summary>
        private static FXPipeWrapper.NamedPipeServer pipeServer;
        /// <summary>
        /// RegiserMsg is called on this instance in Init with its default, empty vRegisters list.
        /// </summary>
        static MsgBusImpl msgBusImpl = new MsgBusImpl();

        /// <summary>
        /// 应用启动入口
        /// 初始化组件
        /// </summary>
        public static void Run()
        {
            try
            {
                //初始化数据
                if (!ModInterface.Init())
                {
                    Environment.Exit(0);
                }

                CreateMainWindow();

            }
            catch
            {
            }
        }

        /// <summary>
        /// 初始化管道
        /// </summary>
        /// <param name="pipeName"></param>
        private static void InitPipe(string pipeName)
        {
            // Handlers are attached before Start so they are in place when the first client
            // connects.
            pipeServer = new FXPipeWrapper.NamedPipeServer(pipeName);
            pipeServer.ClientConnected += PipeServer_ClientConnected;
            pipeServer.ClientDisconnected += PipeServer_ClientDisconnected;
            pipeServer.ServerMessage += PipeServer_ServerMessage;
            pipeServer.Start();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        private static bool Init()
        {
            try
            {
                string[] cmdLines = Environment.GetCommandLineArgs();
                // Argument 0 is the program itself, so the start parameter must be argument 1.
                if (cmdLines.Length < 2)
                {
                    return false;
                }

                // A null result or an empty pipeName just skips the pipe, and the process then
                // runs without host messages.
                VelreNex.AudioRoom.ProcessStartParam param = AudioRoomShare.Jce.JceSerializer.FromString<ProcessStartParam>(cmdLines[1]);
                if (param != null && !string.IsNullOrEmpty(param.pipeName))
                {
                    InitPipe(param.pipeName);
                }

                // bTest is true only when the test config file sits in the current directory; it
                // is passed to FXService.Instance.Init.
                bool bTest = File.Exists(System.IO.Path.Combine(Environment.CurrentDirectory, "ZenterixTestConfig.ini"));

                //连接信令登录、signalId为head.iMessageType
                NetService.Instance.EventWsOpened += OnSignalConnected;
                // OnSignalConnected is subscribed before NetService starts, so the first
                // socket-open event already triggers token verification.
                FXService.Instance.Init("PeldaVo", "pc_exe", GetChannel(),//
                                            "pc_audioroom", true, bTest, "");
                NetService.UsingSignal("zenterix&cn&2052", "http://signal-http.example:80", "ws://signal-ws.example:80", 3); //内网测试地址
                NetService.Instance.Start();
                MsgBoxService.UsingMsgBox();

                // This block runs on the thread pool and Init does not wait for it, so its
                // exceptions only reach the console. SetUid gets whatever uid UserService holds at
                // that moment; a later pipe login sets it again.
                Task.Run(() =>
                {
                    try
                    {
                        BelvaTra.Management.Utils.UsingManagement();
                        NetService.Instance.DoWSLaunch();
                        BelvaTra.Report.WelriTo.SetUid(UserService.Instance.UserId().lUid);
                        BelvaTra.Report.WelriTo.UsingWelriTo();
                        BelvaTra.Report.Metric.UsingMetric();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                });
                //初始化消息总线
                PeldaVo.MainFrame.ModInterface.msgBusImpl.RegiserMsg();

                // Registration of signal 10220051 is queued on TaskService.Current rather than run
                // inline, and failures are swallowed.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        NetService.Instance.RegisterSignal(10220051, HandleUploadLogNotice, null);
                    }
                    catch
                    {
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 登录、连接信令验证
        /// </summary>
        private static void OnSignalConnected(object sender, EventArgs e)
        {
            try
            {//连接成功后验证
                // Verification uses the UserService identity held at connect time.
                NetService.Instance.VerifyToken(Base.User.UserService.Instance.UserId());
                bSignalVerifyTokened = true;
            }
            catch
            {
            }
        }


        /// <summary>
        /// 创建主界面
        /// </summary>
        private static void CreateMainWindow()
        {
            UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var mainWindow = new MainWindow();
                    Application.Current.MainWindow = mainWindow;
                    mainWindow.Show();
                }
                catch
                {
                }
            });
        }

        private static Timer m_tempTimer = new Timer(1000);

        /// <summary>
        /// 获取软件渠道号
        /// </summary>
        /// <returns></returns>
        static string GetChannel()
        {
            // This default is kept when the key is absent, or when the value is absent and
            // ToString throws into the empty catch.
            string channel = "offical";
            try
            {
                //键名用指定键下的子键的组合（从根键开始）：都是系统信息
                string registRoot = System.Environment.Is64BitOperatingSystem ?
                    @"SOFTWARE\WOW6432Node\ZenterixPc\DaldeVio" : @"\SOFTWARE\ZenterixPc\DaldeVio";

                using (RegistryKey root = Registry.LocalMachine.OpenSubKey(registRoot, false))
                {
                    if (root != null)
                    {
                        channel = root.GetValue("channelname").ToString();
                    }

                }


            }
            catch
            {
            }

            return channel;
        }

        /// <summary>
        /// 管道收到消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void PipeServer_ServerMessage(object sender, DataArgs e)
        {
            try
            {
                // Each pipe message is a serialized PrimaryProtocol; anything that fails to parse,
                // or whose iUrl is not 1009, is ignored.
                var data = Wup.WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                if (data == null)
                {
                    return;
                }
                if (data.iUrl != 1009)
                {
                    return;
                }
                // sSecPck holds a SecPackType name as text, and each branch parses vData into its
                // own payload type.
                if (data.sSecPck == SecPackType.SEC_PACK__TYPE_LOGIN.ToString())
                {
                    var obj = Wup.WupHelper.ByteToResp<SimpleJceObject<ZENTERIX.UserId>>(data.vData.ToArray());
                    if (obj == null)
                    {
                        return;
                    }
                    // The old uid and token are read before UpdateUid overwrites them, so the
                    // check below can tell whether the login changed.
                    var prevUid = UserService.Instance.UserId().lUid;
                    var prevToken = UserService.Instance.UserId().sToken;
                    UserService.Instance.UpdateUid(obj.Object);
                    FXService.Instance.bLogined = true;
                    // FXService's identity fields are overwritten one by one from the same packet
                    // that UserService received.
                    FXService.Instance.UserId().lUid = obj.Object.lUid;
                    FXService.Instance.UserId().sZenteRixUA = obj.Object.sZenteRixUA;
                    FXService.Instance.UserId().iTokenType = obj.Object.iTokenType;
                    FXService.Instance.UserId().sToken = obj.Object.sToken;
                    FXService.Instance.lUid = obj.Object.lUid;
                    BelvaTra.Report.WelriTo.SetUid(Base.User.UserService.Instance.UserId().lUid);

                    // Verification is skipped only when both flags are set and neither uid nor
                    // token changed. For example, a second identical login packet returns here,
                    // while a new token verifies again.
                    if (bLoginVerifyTokened && bSignalVerifyTokened && prevUid == obj.Object.lUid && prevToken == obj.Object.sToken)
                    {
                        return;
                    }
                    NetService.Instance.VerifyToken(Base.User.UserService.Instance.UserId());
                    bLoginVerifyTokened = true;
                }
                else if (data.sSecPck == SecPackType.SEC_PACK__TYPE_NOTICE.ToString())
                {
                    var obj = Wup.WupHelper.ByteToResp<SimpleJceObject<string>>(data.vData.ToArray());
                    if (obj == null)
                    {
                        return;
                    }
                    UserService.Instance.UpdateAppCommonData(obj.Object);
                }
                else if (data.sSecPck == SecPackType.SEC_PACK__TYPE_LOGOUT.ToString())
                {
                    // Logout carries no payload, and vData is not read.
                    UserService.Instance.HandleLogout();
                }
                else if (data.sSecPck == SecPackType.SEC_DOWNLOAD.ToString())
                {
                    // The reply is passed on without a null check, so DownloadRspEvent subscribers
                    // can receive null.
                    var obj = Wup.WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.SecDownloadRsp>(data.vData.ToArray());
                    DownloadRspEvent?.Invoke(null, obj);

                }
                else if (data.sSecPck == SecPackType.SEC_PACK__TYPE_VERIFY_URL.ToString())
                {
                    var obj = Wup.WupHelper.ByteToResp<SimpleJceObject<string>>(data.vData.ToArray());
                    if (obj == null)
                    {
                        return;
                    }

                    UserService.Instance.UpdateVerifyUrl(obj.Object);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 管道连接断开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void PipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            // Losing the pipe client is handed to AppService as a host-process exit.
            AppService.Instance.HandleHostProcessExit();
        }

        /// <summary>
        /// 管道连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void PipeServer_ClientConnected(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 发送管道消息
        /// </summary>
        /// <param name="packType"></param>
        /// <param name="jce"></param>
        /// <param name="secPck"></param>
        public static void SendPipe(PrimaryPackType packType, Wup.Jce.JceStruct jce, string secPck = "")
        {
            // The jce is serialized into vData and wrapped. With no secPck, its runtime type name
            // becomes sSecPck; the wrapper is then serialized again for the pipe.
            PrimaryProtocol pObj = new PrimaryProtocol()
            {
                iUrl = (int)packType,
                sSecPck = string.IsNullOrEmpty(secPck) ? jce.GetType().ToString() : secPck,
                vData = Wup.WupHelper.RespToBytes<Wup.Jce.JceStruct>(jce).ToList()
            };

            byte[] byteData = Wup.WupHelper.RespToBytes<PrimaryProtocol>(pObj);
            pipeServer?.PushMessage(ref byteData);
        }
        /// <summary>
        /// Raised by PipeServer_ServerMessage with a null sender.
        /// </summary>
        public static System.EventHandler<VelreNex.NORRORIA.SecPack.SecDownloadRsp> DownloadRspEvent = null;

        private static void HandleUploadLogNotice(List<byte> data)
        {
            try
            {
                // The notice's sMsg is JSON-like text that is read with GetArribute rather than a
                // parser.
                ZENTERIX.RalvaZaNotify notice = Wup.WupHelper.ByteToResp<ZENTERIX.RalvaZaNotify>(data.ToArray());
                if(null == notice)
                {
                    LogUtils.Log("AudioRoom", "pack is null.");
                    return;
                }
                if (string.IsNullOrEmpty(notice.sMsg))
                {
                    return;
                }
                string fbId = GetArribute(notice.sMsg, "fbId");
                string deviceType = GetArribute(notice.sMsg, "deviceType");
                string beginTime = GetArribute(notice.sMsg, "logBeginTime");

                // Only a deviceType of exactly "9" triggers an upload; a missing key yields an
                // empty string and returns here.
                if (deviceType == null || deviceType != "9")
                {
                    return;
                }

                // UploadLog only queues the work, so the log line below can be written before the
                // upload finishes.
                UploadLog();
                string logInfo = "receive upload log notice fbid:" + fbId + ", deviceType" + deviceType + ", beginTime:" + beginTime;
                LogUtils.Log("AudioRoom", logInfo, LogType.Error);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Extracts a flat value from JSON text by string search. Example: for {"fbId":"123","a":1}
        /// and key fbId, the text after "fbId": is "123","a":1}. Stripping quotes gives 123,a:1},
        /// and the part before the first comma is 123. With no comma it stops at }, and with
        /// neither, or no key, it returns an empty string.
        /// </summary>
        private static string GetArribute(string json, string key)
        {
            try
            {
                key = "\"" + key + "\":";
                int pos = json.IndexOf(key, StringComparison.Ordinal);
                if (pos < 0)
                {
                    return "";
                }

                // remove key
                json = json.Substring(pos + key.Length);
                // remove " mark in value，ignore "key":" "xxx" "
                json = json.Replace("\"", "");

                // comma is the last
                pos = json.IndexOf(",", StringComparison.Ordinal);
                if (pos < 0)
                {
                    // for the end
                    pos = json.IndexOf("}", StringComparison.Ordinal);
                }
                // no end, json broken
                if (pos < 0)
                {
                    return "";
                }
                return json.Substring(0, pos);

            }
            catch
            {
            }

            return "";
        }

        private static void UploadLog()
        {
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        string fbId = GetUploadFeedBackId();
                        // An empty feedback id means nothing is uploaded.
                        if (string.IsNullOrEmpty(fbId))
                        {
                            return;
                        }

                        LogUtils.UploadLogFile(fbId);
                    }
                    catch
                    {
                    }
                });

            }
            catch
            {
            }
        }

        private static string GetUploadFeedBackId()
        {
            Stream responseStream = null;
            try
            {
                string describe = "上传语音房间日志";
                // All fields go in the query string and the POST body is empty; describe fills
                // both fbType and fbDetails.
                string s = string.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9", describe, describe, FXService.Instance.lUid, FXService.Instance.ExeVersion);
                string strUrl = String.Format("http://feedback.example/addFeedBack?{0}", s);
                string p = "";

                HttpWebRequest wReq = (HttpWebRequest)WebRequest.Create(strUrl);
                wReq.Method = "POST";
                wReq.ContentType = "application/x-www-form-urlencoded";
                wReq.ContentLength = (long)Encoding.UTF8.GetByteCount(p);
                StreamWriter writer = new StreamWriter(wReq.GetRequestStream(), System.Text.Encoding.GetEncoding("gb2312"));
                writer.Write(p);
                writer.Close();

                // The response is read fully as UTF-8, logged, and its fbId value is extracted
                // with GetArribute.
                HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse();
                // read response stream
                responseStream = wResp.GetResponseStream();

                //-----------------------result handle start
                StreamReader reader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                string result = reader.ReadToEnd();
                reader.Close();

                //------------------------result handle end
                responseStream.Close();
                responseStream = null;
                LogUtils.Log("AudioRoom", result, LogType.Error);

                return GetArribute(result, "fbId");
            }
            catch
            {
                // On any failure the open response stream is closed and an empty id is returned,
                // so UploadLog skips the upload.
                if (responseStream != null)
                {
                    try
                    {
                        responseStream.Close();
                    }
                    catch { }
                }
            }

            return "";
        }
    }

    /// <summary>
    /// 监听业务消息 类
    /// </summary>
    public class MsgBusImpl : IMsgBus
    {
        public List<string> vRegisters = new List<string>();
        /// <summary>
        /// Returns the vRegisters list itself, so later changes to that list show through.
        /// </summary>
        public override List<string> AllRegisters()
        {
            return this.vRegisters;
        }

        /// <summary>
        /// 用于收取业务中介消息
        /// </summary>
        /// <param name="jce"></param>
        /// <param name="sender"></param>
        public override void BusRecv(Wup.Jce.JceStruct jce, IMsgBus sender)
        {
            try
            {
                // Forwards every received message to InvokeBusRecv and swallows exceptions from
                // that handler.
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }

}
