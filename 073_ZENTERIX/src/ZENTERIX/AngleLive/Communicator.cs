/*
 * Launches an external player process and then talks to it over a named pipe. The start parameters
 * are serialized and Base64-encoded onto its command line, and the pipe name carries a fresh GUID
 * for each launch. Init schedules the launch once on a single-thread scheduler. Process.Start runs
 * on the thread pool, and the pipe client is created only after it returns a process. Incoming
 * pipe messages are unwrapped from a PrimaryProtocol envelope, and stream-state notifications are
 * reposted on the message bus. Outgoing payloads go through SendPipe, which drops them until the
 * pipe's connect event sets the connected flag; a disconnect clears both flags so Init can launch
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Zenterix.AngleLive.Protocal.Business;
using Zenterix.AngleLive.ViewModel;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Scheduler;
using VelreNex.NORRORIA;
using VelreNex.MultiViewWatch;
using Wup;
using Wup.Jce;
using BelvaTra.Log;

namespace Zenterix.AngleLive
{
    public class Communicator
    {
        /// <summary>
        /// Lazy creates one shared instance on the first read of Instance.
        /// </summary>
        static readonly Lazy<Communicator> _instance = new Lazy<Communicator>(() => new Communicator());
        public static Communicator Instance => _instance.Value;

        /// <summary>
        /// Raised from the pipe's connect handler with null event args; from then on SendPipe
        /// actually sends.
        /// </summary>
        public EventHandler CommunicatorReadytEvent;
        /// <summary>
        /// Scheduler with a single thread, on which CreatePlayerProcess runs.
        /// </summary>
        TaskScheduler m_oneTask = TaskService.CreateNewScheduler(1, ThreadPriority.Normal);
        /// <summary>
        /// Set by the pipe connect handler and cleared by the disconnect handler; SendPipe returns
        /// without sending while it is false.
        /// </summary>
        public bool connected = false;

        private NamedPipeClient m_pipeClient = null;
        /// <summary>
        /// Keeps Init from launching a second player; the disconnect handler resets it so a later
        /// Init starts a new player and pipe.
        /// </summary>
        private bool bInited = false;

        public Communicator()
        {
        }

        /// <summary>
        /// A repeat call returns at once, and the launch itself runs asynchronously, so callers
        /// learn that the pipe is ready only through CommunicatorReadytEvent.
        /// </summary>
        public void Init()
        {
            if (bInited)
            {
                return;
            }

            // Set before the task is queued, so a second call made before the task runs still
            // returns early.
            bInited = true;

            Task.Factory.StartNew(CreatePlayerProcess, CancellationToken.None, TaskCreationOptions.None, m_oneTask);
        }

        private void CreatePlayerProcess()
        {
            try
            {
                // The player's logs go into a yyyy_MM_dd folder under the app log path, then a
                // MultiViewPlayer subfolder.
                string sAppLogDate = DateTime.Now.ToString("yyyy_MM_dd");
                string sAppLogDirWithDate = Path.Combine(FXService.Instance.AppLogPath, sAppLogDate, "MultiViewPlayer");
                // A new GUID per launch gives each player process its own pipe name, so a relaunch
                // does not reuse the previous pipe.
                string sP2PId = Guid.NewGuid().ToString();
                string pipeName = "ObroNia_TeamPlay_Pipe_" + sP2PId;

                int releaseAppId = 66;
                int devAppId = 67;

                int releaseRunEnv = 1; 
                int devRunEnv = 2;

                // One dev-environment flag picks both the app id and the run environment, so the
                // two always match.
                int appid = (FXService.Instance.bDevEnv) ? devAppId : releaseAppId;
                int runEnv = (FXService.Instance.bDevEnv) ? devRunEnv : releaseRunEnv;
                // Passes the view model's current render mode as an int; ToolWindow later changes
                // it through a ChangeRenderMode message over the pipe.
                int renderMode = (int)AngleLiveVM.Instance.eVideoRenderMode;

                SdkProcessStartParam param = new SdkProcessStartParam
                {
                    logDir = sAppLogDirWithDate,
                    logNamePrefix = "TeamPlayPlayer",
                    internalSdkDir = sAppLogDirWithDate,
                    appId = appid,
                    uid = FXService.Instance.UserId().lUid,
                    pipeName = pipeName,
                    ua = "pc_exe",
                    appSrc = "zenterix&cn&2052",
                    runEnv = runEnv,
                    sid = FXService.Instance.UserId().lUid,
                    token = FXService.Instance.UserId().sToken,
                    tokenType = FXService.Instance.UserId().iTokenType,
                    guid = FXService.Instance.ExeGuid,
                    renderMode = renderMode
                };

                string sZenterixPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string sa = System.IO.Path.Combine(sZenterixPath.Remove(sZenterixPath.LastIndexOf('\\')), "MultiView");
                string sPlayerPath = PlayerHelper.Instance.sPlayerPath;
                // The whole parameter struct becomes one Base64 string and is passed as the only
                // command-line argument.
                string argument64 = WupHelper.RspToBase64<SdkProcessStartParam>(param);

                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = sPlayerPath,
                    UseShellExecute = true,
                    Arguments = argument64
                };

                // When Process.Start returns null, the failure is only logged and no pipe client
                // is created.
                Task.Run(() =>
                {
                    if (Process.Start(psi) == null)
                    {
                        BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", "Player Process start failed");

                    }
                    else
                    {
                        CreatePipeClient(pipeName);
                    }
                });
                

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        void CreatePipeClient(string name)
        {
            try
            {
                // The handlers are attached before Start so the connect event reaches this class;
                // "." means the pipe is on the local machine.
                m_pipeClient = new NamedPipeClient(name, ".");
                m_pipeClient.ClientConnected += this.PipeClient_ClientConnected;
                m_pipeClient.ClientDisconnected += this.PipeClient_ClientDisconnected;
                m_pipeClient.ClientMessage += this.PipeClient_ClientMessage;

                m_pipeClient.Start();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Filters in two steps, first by the envelope's iUrl and then by its sSecPck name;
        /// anything other than a multi-view stream-state notification is dropped without logging.
        /// </summary>
        private void PipeClient_ClientMessage(object sender, DataArgs e)
        {
            try
            {
                PrimaryProtocol rsp = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                if (rsp == null)
                    return;

                if (rsp.iUrl != (int) PrimaryPackType.kSecPackTypeMultiViewWatch)
                    return;
                
                // The secondary type is matched by enum name string, the same form SendPipe writes
                // into sSecPck.
                if (rsp.sSecPck == SecPackType.kSecMultiViewWatchStreamStateNotify.ToString())
                {
                    var notify = WupHelper.ByteToResp<StreamStateNotify>(rsp.vData.ToArray());
                    if (notify == null)
                        return;
                    BelvaTra.Log.LogUtils.Log("Zenterix.MultiView", string.Format("StreamStateChanged: pid={0},state={1},reason={2}", notify.pid, notify.state, notify.reason));

                    // The notification's pid is carried over as lPid; state and reason are copied
                    // unchanged.
                    MsgService.PostMsg(new StreamStateChanged()
                    {
                        lPid = notify.pid,
                        state = notify.state,
                        reason = notify.reason
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        private void PipeClient_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                // Clearing bInited lets the next Init launch a new player process and pipe.
                connected = false;
                bInited = false;
                Trace.WriteLine("ph: PipeProxy Disconnected!!");

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        private void PipeClient_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                connected = true;
                CommunicatorReadytEvent?.Invoke(this, null);
                Trace.WriteLine("ph: PipeProxy Connected!!");

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Wraps jce in a PrimaryProtocol envelope and sends it. iUrl comes from packType, sSecPck
        /// from secPck (or from jce's runtime type name when secPck is null or empty), and vData
        /// holds jce's serialized bytes. The envelope is serialized again and pushed; while not
        /// connected, nothing is sent and the caller is not told.
        /// </summary>
        public void SendPipe(PrimaryPackType packType, JceStruct jce, string secPck = "")
        {
            if (!connected)
            {
                return;
            }
            
            var rsp = new PrimaryProtocol
            {
                iUrl = (int)packType,
                sSecPck = (string.IsNullOrEmpty(secPck) ? jce.GetType().ToString() : secPck),
                vData = WupHelper.RespToBytes(jce).ToList()
            };
            var byteBuf = WupHelper.RespToBytes(rsp);
            m_pipeClient?.PushMessage(ref byteBuf);
        }
    }
}
