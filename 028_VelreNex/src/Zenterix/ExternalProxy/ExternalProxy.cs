/*
 * Bridges the in-process message bus and an external helper process over a named pipe. PluginImpl
 * builds a PipeProxy. The proxy registers an ExternalMsgBus that lists the message types it
 * handles, starts the pipe client, launches the helper when the helper's named mutex is absent,
 * and schedules writing a startup shortcut. Bus messages of the listed types are wrapped in a
 * PrimaryProtocol with a routing pack type and pushed down the pipe. Pipe frames flow the other
 * way: for the local and download pack types they are decoded by their type-name string and posted
 * on the bus. Exceptions are swallowed throughout, so a failure shows only as a missing message or
 * a log line.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Plugin.Interface;
using BelvaTra.Tools;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.Player;
using VelreNex.NORRORIA.SecPack;
using VelreNex.SolvoVo;
using Wup;

namespace Zenterix.ExternalProxy
{
    /// <summary>
    /// PipeProxy registers this endpoint with MsgService. AllRegisters names, by full type name,
    /// the messages it lists, and InvokeBusRecv is the callback PipeProxy sets to receive them.
    /// </summary>
    public class ExternalMsgBus : IMsgBus
    {
        /// <summary>
        /// PipeProxy sets this to OnCallInvokeBusRecv before registering. The arguments are the
        /// type-name uri, the serialized bytes, the sending bus, a cross flag and an extra map.
        /// </summary>
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            // Each name here needs a matching branch in OnCallInvokeBusRecv. A listed type with no
            // branch reaches the callback and is dropped without reaching the pipe.
            return new List<string>
            {
                typeof(SecDownloadReq).ToString(),
                typeof(SecMultiDownloadReq).ToString(),
                typeof(UpdatePlayerReq).ToString(),
                typeof(HYDownloadTaskReq).ToString(),
                typeof(PCDNConfigRsp).ToString(),
                typeof(HYLanTaskReq).ToString(),
                typeof(HYLanFoundResource).ToString(),
                typeof(P2pConfigRsp).ToString(),

                typeof(VelreNex.Anchor.AnchorLogUploadStartCheckNotice).ToString(),
                typeof(VelreNex.Anchor.StartAnchorLauncherNotice).ToString(),
                typeof(SoftwareReportConfig).ToString(),

                typeof(AddPerformanceMonitor).ToString(),
                typeof(DelPerformanceMonitor).ToString(),
                typeof(SetPerformanceMonitorIntervals).ToString(),
            };
        }
    }


    /// <summary>
    /// Owns the pipe client and the bus endpoint. All of its setup runs in the constructor, so
    /// creating an instance registers on the bus and starts the pipe.
    /// </summary>
    public class PipeProxy
    {
        /// <summary>
        /// Stays null if CreatePipeClient throws before the assignment. ToSendPipe uses a
        /// null-conditional call, so sends are then skipped without error.
        /// </summary>
        private FXPipeWrapper.NamedPipeClient m_pipeClient = null;
        /// <summary>
        /// Kept as a field so OnCallInvokeBusRecv can compare the sender against it.
        /// </summary>
        private ExternalMsgBus m_bus = new ExternalMsgBus();

        public PipeProxy()
        {
            try
            {
                // The callback is set before registering, so the bus never holds this endpoint
                // without a receiver.
                m_bus.InvokeBusRecv = OnCallInvokeBusRecv;
                MsgService.Register(m_bus);

                // The pipe client is started before the shortcut task is queued, and that task
                // runs on the BelvaTra scheduler instead of the constructing thread.
                CreatePipeClient();
                Task.Factory.StartNew(() => {
                    SetExeStartup();
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, BelvaTra.Scheduler.TaskService.Current);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes SeldaRex.lnk into the current user's Startup folder. The link points at
        /// HyExternal.exe in the app base directory with the /auto argument. It is written only
        /// when the directory and that exe both exist.
        /// </summary>
        private void SetExeStartup()
        {
            try
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (System.Diagnostics.Process.GetCurrentProcess().MainModule != null)
                {
                    // The icon path is joined onto the base directory by plain concatenation, and
                    // its file is never checked for existence. Only the directory and the exe are
                    // tested below.
                    string iconPath = strPath + "shortcut_icon.ico";
                    string exePath = System.IO.Path.Combine(strPath, "HyExternal.exe");
                    if (System.IO.Directory.Exists(strPath) && System.IO.File.Exists(exePath))
                    {
                        ShortcutInfo shortcutInfo = new ShortcutInfo()
                        {
                            WorkingDirectory = strPath,
                            TargetPath = exePath,
                            IconLocation = iconPath,
                            Arguments = "/auto",
                            Description = "虎牙直播PC客户端"
                        };
                        ShellLinkHelper.CreateShortCut(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup),
                             "SeldaRex.lnk"), shortcutInfo);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, such as an unwritable Startup folder, is logged by message only and
                // otherwise ignored.
                LogUtils.Error("ExternalProxy", ex.Message);
            }
        }

        /// <summary>
        /// Removes the same Startup link that SetExeStartup writes. File.Delete does not throw when
        /// the file is absent, so only I/O or permission errors reach the log.
        /// </summary>
        private void DeleteExeStartup()
        {
            try
            {
                System.IO.File.Delete(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup), "SeldaRex.lnk"));
            }
            catch(Exception ex)
            {
                LogUtils.Error("ExternalProxy", ex.Message);
            }
        }

        /// <summary>
        /// Connects to the helper's pipe first, then starts the helper process if its mutex does
        /// not exist yet. Any exception leaves m_pipeClient as it was at that point.
        /// </summary>
        private void CreatePipeClient()
        {
            try
            {
                // The same string is used as the mutex name tested below.
                m_pipeClient = new  FXPipeWrapper.NamedPipeClient("HYExternal_Mutex_SB_", ".");
                // The handlers are attached before Start, so events raised as soon as the client
                // starts are not missed.
                m_pipeClient.ClientConnected += PipeClient_ClientConnected;
                m_pipeClient.ClientDisconnected += PipeClient_ClientDisconnected;
                m_pipeClient.ClientMessage += PipeClient_ClientMessage;
                m_pipeClient.Start();

                System.Threading.Mutex mutex = null;
                // The helper counts as running when a mutex of this name exists, and the opened
                // mutex is not used further. Otherwise SeldaRex.exe in the app directory is
                // started directly, without the shell.
                if (!System.Threading.Mutex.TryOpenExisting("HYExternal_Mutex_SB_", out mutex))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = BelvaTra.FXService.Instance.AppCurrentDirectory + "\\SeldaRex.exe",
                        UseShellExecute = false
                    });
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Decodes each pipe frame as a PrimaryProtocol and reads iUrl as a PrimaryPackType to
        /// choose a subsystem. It then matches sSecPck against full type names to choose the type
        /// that vData is decoded into before posting it on the bus. Other pack types, and unmatched
        /// type names within a handled pack type, are dropped.
        /// </summary>
        private void PipeClient_ClientMessage(object sender, FXPipeWrapper.IO.DataArgs e)
        {
            try
            {
                PrimaryProtocol proto = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                // A null decode result is dropped without logging.
                if(proto == null)
                {
                    return;
                }

                // For example, a frame with iUrl 1001 maps to kSecPackTypeDownload. If its sSecPck
                // equals the full name of SecDownloadProgress, vData is decoded as that type and
                // posted.
                var packType = (PrimaryPackType)proto.iUrl;
                switch(packType)
                {
                    // Under the local pack type, only EnterWatch is accepted.
                    case PrimaryPackType.kSecPackTypeHYLocal:
                        {
                            if (proto.sSecPck == typeof(VelreNex.SolvoVo.EnterWatch).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<VelreNex.SolvoVo.EnterWatch>(proto.vData.ToArray()));
                            }

                            break;
                        }
                    // This branch receives download replies, progress and completion events, and
                    // LAN transfer events. Type names are compared as full namespace-qualified
                    // strings, so both processes must use identical names.
                    case PrimaryPackType.kSecPackTypeDownload:
                        {
                            if (proto.sSecPck == typeof(SecDownloadRsp).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<SecDownloadRsp>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(UpdatePlayerRsp).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<UpdatePlayerRsp>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(SecDownloadProgress).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<SecDownloadProgress>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(HYDownloadTaskProgressUpdate).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYDownloadTaskProgressUpdate>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(HYDownloadTaskFinished).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYDownloadTaskFinished>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(HYDownloadTaskFailed).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYDownloadTaskFailed>(proto.vData.ToArray()));
                            }
                            else if(proto.sSecPck == typeof(HYLanTaskReadyRecv).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYLanTaskReadyRecv>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(HYLanTaskFinished).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYLanTaskFinished>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(HYLanTaskFailed).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYLanTaskFailed>(proto.vData.ToArray()));
                            }
                            else if(proto.sSecPck == typeof(HYLanTaskProgressUpdate).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYLanTaskProgressUpdate>(proto.vData.ToArray()));
                            }
                            else if (proto.sSecPck == typeof(HYLanSearchResource).ToString())
                            {
                                MsgService.PostMsg(WupHelper.ByteToResp<HYLanSearchResource>(proto.vData.ToArray()));
                            }

                            break;
                        }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// No action is taken on disconnect. m_pipeClient is kept, so later sends still go to
        /// PushMessage.
        /// </summary>
        private void PipeClient_ClientDisconnected(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Connection state is not recorded here, and nothing is queued or flushed on connect.
        /// </summary>
        private void PipeClient_ClientConnected(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Wraps a serialized bus message in a PrimaryProtocol. iUrl holds the routing pack type,
        /// sSecPck the type name the receiver uses to pick a decoder, and vData the unchanged
        /// payload bytes. Serialization and send errors go to trace output, not to LogUtils.
        /// </summary>
        private void ToSendPipe(string uri, List<byte> data, PrimaryPackType packType)
        {
            try
            {
                PrimaryProtocol proto = new PrimaryProtocol();
                proto.iUrl = (int)packType;
                proto.sSecPck = uri;
                proto.vData = data;
                byte[] buf = WupHelper.RespToBytes(proto);
                // buf is passed by ref. Nothing is sent while the pipe client is null.
                m_pipeClient?.PushMessage(ref buf);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("xqz: PipeProxy Exception " + ex);
            }
        }

        /// <summary>
        /// Maps each received bus message type to a routing pack type and forwards the message to
        /// the pipe. Download, multi-download, player update, LAN, PCDN and P2P config types go as
        /// Download. The two anchor notices go as ExternalAnchor, and software report config goes
        /// as SoftwareReport. All three performance monitor types share AddPerformanceMonitor. Any
        /// other uri is not sent.
        /// </summary>
        private void OnCallInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string,object> objMap = null)
        {
            try
            {
                // Messages whose sender is this endpoint are not forwarded to the pipe.
                if(sender == m_bus)
                {
                    return;
                }

                //sync to external
                if (uri == typeof(SecDownloadReq).ToString() || uri == typeof(SecMultiDownloadReq).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeDownload);
                }
                else if (uri == typeof(UpdatePlayerReq).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeDownload);
                }
                else if (uri == typeof(HYDownloadTaskReq).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeDownload);
                }
                else if (uri == typeof(PCDNConfigRsp).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeDownload);
                }
                else if (uri == typeof(HYLanTaskReq).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeDownload);

                }
                else if(uri == typeof(HYLanFoundResource).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeDownload);

                }
                else if (uri == typeof(P2pConfigRsp).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeDownload);
                }
                else if(uri == typeof(VelreNex.Anchor.AnchorLogUploadStartCheckNotice).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeExternalAnchor);
                }
                else if(uri == typeof(VelreNex.Anchor.StartAnchorLauncherNotice).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeExternalAnchor);
                }
                else if(uri == typeof(SoftwareReportConfig).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeSoftwareReport);
                }
                else if(uri == typeof(AddPerformanceMonitor).ToString())
                {
                    // The delete and interval messages below reuse this pack type, and the
                    // receiver tells them apart by sSecPck.
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeAddPerformanceMonitor);
                }
                else if (uri == typeof(DelPerformanceMonitor).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeAddPerformanceMonitor);
                }
                else if (uri == typeof(SetPerformanceMonitorIntervals).ToString())
                {
                    ToSendPipe(uri, data, PrimaryPackType.kSecPackTypeAddPerformanceMonitor);
                }

            }
            catch
            {
            }
        }
    }


    /// <summary>
    /// This is the module entry point. Constructing it creates the PipeProxy, which starts all pipe
    /// and bus work. It supplies no UI: CreateElement returns null and SetBusData ignores its
    /// input.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Holds this class's only reference to the proxy. It stays null if PipeProxy's constructor
        /// throws.
        /// </summary>
        PipeProxy m_pipeProxy = null;

        public PluginImpl()
        {
            try
            {
                m_pipeProxy = new PipeProxy();
            }
            catch 
            {
            }
            
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            return null;
        }

        public override string GetModuleName()
        {
            // The fixed module name matches this class's namespace.
            return "Zenterix.ExternalProxy";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            
        }
    }
}
