/*
 * Startup and host link for the process. Run parses the first command-line argument as a
 * ProcessStartParam, opens a named pipe server for the host when a pipe name is given, starts
 * network, signal, message box, reporting and metrics services, and then creates the main window;
 * if Init fails, the process exits. Host messages arrive as PrimaryProtocol envelopes: only the
 * audio-room pack type is handled, dispatched by secondary pack name. Tokens are verified both
 * when the signal connection opens and when the host sends a user id, and two flags skip repeat
 * checks. An ops signal can request a log upload, which gets a feedback id over HTTP and then
 * uploads the log file.
 */
extern alias audioroomshare;
using audioroomshare::AudioRoomShare.Jce;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using PeldaVo.Base;
using PeldaVo.Base.User;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using VelreNex;
using VelreNex.AudioRoom;
using VelreNex.NORRORIA;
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
using System.Windows.Media.Animation;
using Wup;
using Wup.Jce;
using PrimaryPackType = VelreNex.NORRORIA.PrimaryPackType;

namespace PeldaVo.MainFrame
{
    public partial class ModInterface
    {
        /// <summary>
        /// Set after a pipe-driven token check; logout clears it so the next login checks again.
        /// </summary>
        private static bool bLoginVerifyTokened { get; set; } = false;
        /// <summary>
        /// Set when the signal connection opens and the token is verified; nothing here resets it.
        /// </summary>
        private static bool bSignalVerifyTokened { get; set; } = false;
        /// <summary>
        /// Room id from the start parameters.
        /// </summary>
        public static string sStartupRoomId { get; set; } = "";

        private static MsgBusImpl msgBusImpl = new MsgBusImpl();

        private static FXPipeWrapper.NamedPipeServer pipeServer;

        private static System.Timers.Timer m_tempTimer = new System.Timers.Timer(1000);

        /// <summary>
        /// Raised with a null sender and the decoded payload for each download response from the
        /// host.
        /// </summary>
        public static EventHandler<SecDownloadRsp> DownloadRspEvent = null;

        public static void Run()
        {
            try
            {
                var bRes = Init();

                // Without a successful Init the process exits with code 0 and no window is ever
                // created.
                if (!bRes)
                {
                    System.Environment.Exit(0);
                    return;
                }

                CreateMainWindow();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 建立pipe，接收mod pipe数据
        /// </summary>
        private static void InitPipe(string pipeName)
        {
            // Handlers are attached before Start so that no early connection or message is missed.
            pipeServer = new FXPipeWrapper.NamedPipeServer(pipeName);
            pipeServer.ClientConnected += PipeServer_ClientConnected;
            pipeServer.ClientDisconnected += PipeServer_ClientDisconnected;
            pipeServer.ServerMessage += PipeServer_ServerMessage;
            pipeServer.Start();
        }

        private static bool Init()
        {
            try
            {
                var args = Environment.GetCommandLineArgs();

                // Element 0 is the executable path, so args[1] is the first real argument; without
                // it, Init returns false.
                if (args.Length < 2)
                    return false;
                var sParam = JceSerializer.FromString<ProcessStartParam>(args[1]);
                if (null != sParam && !String.IsNullOrEmpty(sParam.pipeName))
                {
                    // Without a pipe name no server exists: SendPipe then does nothing and no host
                    // messages arrive.
                    InitPipe(sParam.pipeName);
                }
                sStartupRoomId = sParam.startupRoomId;

                // The dev environment is chosen by the presence of ZenterixTestConfig.ini in the
                // current directory, not the exe directory.
                var bDevEnv = File.Exists(Path.Combine(Environment.CurrentDirectory, "ZenterixTestConfig.ini"));
                // Subscribed before the service starts so that the first open already triggers
                // token verification.
                NetService.Instance.EventWsOpened += OnSignalConnected;
                FXService.Instance.Init("PeldaVo", "pc_exe", GetChannel(), "pc_audioroom", bDevEnv: bDevEnv);
                NetService.UsingSignal("zenterix&cn&2052");
                NetService.Instance.Start();

                MsgBoxService.UsingMsgBox();

                // Setup that needs the network runs in the background; its errors only reach the
                // console. The uid set here is the one known at this point, and a user-id message
                // updates it later.
                Task.Run(() =>
                {
                    try
                    {
                        BelvaTra.Management.Utils.UsingManagement();

                        NetService.Instance.DoWSLaunch();

                        WelriTo.SetUid(UserService.Instance.UserId().lUid);
                        WelriTo.UsingWelriTo();

                        //配置metric.
                        Metric.UsingMetric();
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                });

                //注册消息中心消息
                msgBusImpl.RegiserMsg();

                //注册运维指令.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Registration runs on the TaskService.Current scheduler and routes this
                        // signal to HandleUploadLogNotice.
                        NetService.Instance.RegisterSignal(10220051, HandleUploadLogNotice);
                    }
                    catch
                    {
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);

                return true;
            }
            catch
            {
                // Any exception during startup makes Run exit the process.
                return false;
            }
        }

        private static void OnSignalConnected(object sender, EventArgs e)
        {
            try
            {
                // Runs on every socket open with the current user id.
                NetService.Instance.VerifyToken(UserService.Instance.UserId());
                bSignalVerifyTokened = true;
            }
            catch
            {
                //ignore.
            }
        }

        private static void CreateMainWindow()
        {
            // The window must be built on the UI thread; registering it as
            // Application.Current.MainWindow makes it the app's main window.
            Helper.InvokeOnUIAsync(() =>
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


        /// <summary>
        /// 获取渠道名
        /// </summary>
        /// <returns></returns>
        private static string GetChannel()
        {
            // Returned when the registry key or value is absent or the read fails.
            var channel = "offical";

            try
            {
                // Chooses the registry path by operating-system bitness, using the WOW6432Node
                // branch on 64-bit systems.
                var myRegPath = Environment.Is64BitOperatingSystem == true ? "SOFTWARE\\WOW6432Node\\ZenterixPc\\DaldeVio" : "\\SOFTWARE\\ZenterixPc\\DaldeVio";

                using (var key = Registry.LocalMachine.OpenSubKey(myRegPath))
                {
                    if (null != key)
                    {
                        // A missing value makes GetValue return null, so ToString throws and the
                        // catch keeps the default.
                        channel = key.GetValue("channelname").ToString();
                    }
                }
            }
            catch
            {
                //ignore.
            }

            return channel;
        }

        #region pipe相关
        /// <summary>
        /// 服务端收到mod发过来的数据
        /// </summary>
        private static void PipeServer_ServerMessage(object sender, DataArgs e)
        {
            try
            {
                var comPipe = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);

                if (null == comPipe) return;

                // Every pack type other than the audio-room one is dropped.
                if (comPipe.iUrl != (int)PrimaryPackType.kSecPackTypeAudioRoom)
                    return;

                // Secondary types are matched by the enum member's name string.
                if (comPipe.sSecPck == SecPackType.kSecPackTypeUpdateUserId.ToString())
                {
                    //登录验证
                    var userId = WupHelper.ByteToResp<SimpleJceObject<ZENTERIX.UserId>>(comPipe.vData.ToArray());
                    if (null == userId) return;

                    // The new identity goes to both UserService and FXService so that each sees
                    // the same uid and token.
                    UserService.Instance.UpdateUid(userId.Object);

                    FXService.Instance.bLogined = true;
                    FXService.Instance.UserId(false).lUid = userId.Object.lUid;
                    FXService.Instance.UserId(false).sZenteRixUA = userId.Object.sZenteRixUA;
                    FXService.Instance.UserId(false).iTokenType = userId.Object.iTokenType;
                    FXService.Instance.UserId(false).sToken = userId.Object.sToken;
                    FXService.Instance.lUid = userId.Object.lUid;

                    WelriTo.SetUid(UserService.Instance.UserId().lUid);

                    // The check is skipped only when both flags are set. Example: the signal is
                    // already verified and the first user-id message arrives, so the token is
                    // verified and the login flag set; a second message is skipped; after a logout
                    // the next one verifies again.
                    if (bLoginVerifyTokened && bSignalVerifyTokened)
                        return;

                    NetService.Instance.VerifyToken(UserService.Instance.UserId());
                    bLoginVerifyTokened = true;
                }
                else if (comPipe.sSecPck == SecPackType.kSecPackTypeAppCommonData.ToString())
                {
                    var obj = WupHelper.ByteToResp<SimpleJceObject<string>>(comPipe.vData.ToArray());
                    if (obj == null) return;
                    UserService.Instance.UpdateAppCommonData(obj.Object);
                }
                //退出登录
                else if (comPipe.sSecPck == SecPackType.kSecPackTypeLogOut.ToString())
                {
                    UserService.Instance.HandleLogout();
                    // Cleared so that the next user-id message verifies the token again.
                    bLoginVerifyTokened = false;
                }
                //下载礼物图片及Svga
                else if (comPipe.sSecPck == SecPackType.kSecDownloadRsp.ToString())
                {
                    var obj = WupHelper.ByteToResp<SecDownloadRsp>(comPipe.vData.ToArray());
                    DownloadRspEvent?.Invoke(null, obj);
                }
                else if (comPipe.sSecPck == SecPackType.kSecPresenterVerifyUrl.ToString())
                {
                    var obj = WupHelper.ByteToResp<SimpleJceObject<string>>(comPipe.vData.ToArray());
                    if (obj == null) return;
                    UserService.Instance.UpdateVerifyUrl(obj.Object);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 客户端关闭，自己结束进程
        /// </summary>
        private static void PipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            // A disconnect by the host client is treated as the host process exiting.
            AppService.Instance.HandleHostProcessExit();
        }

        /// <summary>
        /// 客户端已连接
        /// </summary>
        private static void PipeServer_ClientConnected(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wraps the struct in a PrimaryProtocol envelope. secPck defaults to the struct's full
        /// runtime type name, and the struct is serialized into vData before the whole envelope is
        /// serialized again. Nothing is sent if no pipe exists.
        /// </summary>
        public static void SendPipe(PrimaryPackType packType, JceStruct jce, string secPck = "")
        {
            var protocol = new PrimaryProtocol()
            {
                iUrl = (int)packType,
                sSecPck = string.IsNullOrEmpty(secPck) ? jce.GetType().ToString() : secPck,
                vData = WupHelper.RespToBytes(jce).ToList()
            };

            var dataBuf = WupHelper.RespToBytes(protocol);
            pipeServer?.PushMessage(ref dataBuf);
        }

        #endregion

        #region 运维指令 上传日志

        //收到运维指令
        private static void HandleUploadLogNotice(List<byte> data)
        {
            try
            {
                // A null decode is logged and an empty message ignored; only the device type
                // decides whether an upload happens, while fbId and beginTime are only logged.
                var res = WupHelper.ByteToResp<ZENTERIX.RalvaZaNotify>(data.ToArray());
                if (res == null)
                {
                    LogUtils.Log("AudioRoom", "pack is null.", 1);
                    return;
                }

                if (string.IsNullOrEmpty(res.sMsg))
                    return;

                //解析
                var fbId = GetArribute(res.sMsg, "fbId");
                var deviceType = GetArribute(res.sMsg, "deviceType");
                var beginTime = GetArribute(res.sMsg, "logBeginTime");

                // GetArribute returns an empty string, not null, for a missing key, so that case
                // also fails the equality test.
                if (deviceType == null || deviceType != "9")
                    return;

                UploadLog();

                var result = $"receive upload log notice fbid:{fbId}, deviceType{deviceType}, beginTime:{beginTime}";
                LogUtils.Log("AudioRoom", result);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Extracts a flat scalar value by text search, not by JSON parsing. Example:
        /// {"fbId":"123","x":1} with key fbId leaves "123","x":1}, strips quotes to 123,x:1} and
        /// cuts at the first comma, giving 123. For the last key, {"a":5} gives 5 by cutting at the
        /// brace. A missing key, a missing terminator or an exception gives "".
        /// </summary>
        private static string GetArribute(string json, string key)
        {
            try
            {
                key = "\"" + key + "\":";
                var index = json.IndexOf(key, StringComparison.Ordinal);

                if (index < 0)
                    return "";

                json = json.Substring(index + key.Length);
                json = json.Replace("\"", "");

                index = json.IndexOf(",", StringComparison.Ordinal);
                if (index < 0)
                    index = json.IndexOf("}", StringComparison.Ordinal);

                if (index < 0)
                    return "";

                return json.Substring(0, index);
            }
            catch
            {
            }

            return "";
        }

        //上传日志
        private static void UploadLog()
        {
            try
            {
                // Queued on the thread pool so that the HTTP request and upload do not block the
                // signal handler.
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    try
                    {
                        var feedBackId = GetUploadFeedBackId();
                        // No feedback id means no upload.
                        if (string.IsNullOrEmpty(feedBackId))
                            return;

                        LogUtils.UploadLogFile(feedBackId);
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
            Stream dataStream = null;

            try
            {
                var type = "上传语音房间日志";
                string param = $"fbType={type}&fbDetails={type}&uid={FXService.Instance.lUid}&appVersion={FXService.Instance.ExeVersion}&deviceType=9";
                string url = $"http://feedback.example/addFeedBack?{param}";

                // The body is empty, so ContentLength is 0 and all data travels in the query
                // string.
                string postData = "";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = Encoding.UTF8.GetByteCount(postData);

                StreamWriter stw = new StreamWriter(request.GetRequestStream(), Encoding.GetEncoding("gb2312"));
                stw.Write(postData);
                // Closing the writer finishes the request body before GetResponse is called.
                stw.Close();

                dataStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                StreamReader reader = new StreamReader(dataStream, Encoding.GetEncoding("utf-8"));
                string resultInfo = reader.ReadToEnd();
                reader.Close();
                dataStream.Close();
                dataStream = null;

                LogUtils.Log("AudioRoom", resultInfo);

                // The feedback id is read from the response text with the same key search.
                return GetArribute(resultInfo, "fbId");
            }
            catch
            {
                // On any failure the response stream is closed if still open, and the method
                // returns "".
                if (dataStream != null)
                {
                    try
                    {
                        dataStream.Close();
                    }
                    catch
                    { }
                }
            }

            return "";
        }

        #endregion
    }
}
