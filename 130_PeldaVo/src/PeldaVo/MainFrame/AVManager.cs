/*
 * Runs one external player process and talks to it over a write pipe and a read pipe. The
 * constructor fills a StartProcessParam template. CreatePlayerExe, on a background task, makes a
 * new GUID pipe name, creates both pipes, encodes the template into the command-line argument,
 * then waits for the player to exit. A pipe error on the current pipe while in a room kills the
 * player and starts a new one. Payloads arriving through OnRecvData go to OnRecvPlayerEvent, which
 * raises EventUsersVolume for volume pushes and logs push-status reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using FXPipeWrapper.IO;
using PeldaVo.Base.User;
using PeldaVo.MainFrame.Pipe;
using BelvaTra;
using BelvaTra.Log;
using ModulePlayerInterface;
using Wup;

namespace PeldaVo.MainFrame
{
    internal class AVManager
    {
        /// <summary>
        /// The running player process. It is null before the first launch and after the process
        /// exits, and CreatePlayerExe starts a player only while it is null.
        /// </summary>
        private Process m_playerProcess = null;

        /// <summary>
        /// Lazily created singleton, built on first access through _instance.
        /// </summary>
        internal static AVManager Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Raised only for volume pushes whose volume list is non-empty.
        /// </summary>
        public Action<UsersVolume> EventUsersVolume;

        #region Player进程

        public WritePipeServer m_writePipe { get; set; }
        public ReadPipeServer m_readPipe { get; set; }

        #endregion

        /// <summary>
        /// Restarts in OnCallPipeError happen only while this is true.
        /// </summary>
        public bool m_bInRoom { get; set; }

        /// <summary>
        /// The constructor subscribes OnRecvPlayerEvent here, so handlers added later run alongside
        /// it.
        /// </summary>
        public Action<int, List<byte>> OnRecvData { get; set; }

        /// <summary>
        /// Template for the player's start argument; uid and pipeName are refreshed on every
        /// launch.
        /// </summary>
        public StartProcessParam m_startParam { get; set; } = new StartProcessParam();

        /// <summary>
        /// Name of the current pipe pair, replaced by a new GUID on each launch so that errors from
        /// older pipes no longer match.
        /// </summary>
        private string m_sPipeName = "";

        private AVManager()
        {
            try
            {
                // The dev environment selects a different app id; SetInRoom makes the same choice
                // and must stay in step with this one.
                int iAppid = FXService.Instance.bDevEnv ? 67 : 66;

                m_startParam.wnd = new WndHandleParam()
                {
                    hWnd = 2
                };
                m_startParam.volume = new VolumeParam
                {
                    iVolume = 100
                };
                m_startParam.stream = new VideoStreamParam
                {
                    volume = new VolumeParam(),
                    iAppid = iAppid
                };
                m_startParam.audioStream = new AudioStreams
                {
                    vInfos = new List<AudioStreamParam>(),
                    iAppid = iAppid
                };
                m_startParam.uid = UserService.Instance.UserId().lUid;

                m_startParam.longPath = FXService.Instance.AppLogPath;
                // Still empty at this point; the real name is assigned in CreatePlayerExe.
                m_startParam.pipeName = m_sPipeName;
                m_startParam.bIsTestEvr = FXService.Instance.bDevEnv;

                m_writePipe = new WritePipeServer();
                m_readPipe = new ReadPipeServer(this)
                {
                    OnError = OnCallPipeError,
                };

                OnRecvData += OnRecvPlayerEvent;

                LogUtils.Log("MainFrame", $"appid={iAppid}");
            }
            catch (Exception e)
            {
                // Failures are only logged, so the instance may exist with fields left unset.
                LogHelper.LogError(e.Message);
            }
        }

        private void OnCallPipeError(string pipeName)
        {
            try
            {
                // Restarts only when the failing pipe is the current one and the user is in a
                // room.
                if (m_sPipeName == pipeName && m_bInRoom)
                {
                    // Local copy because the launch task can null the field between the check and
                    // Kill.
                    var process = m_playerProcess;
                    if (process != null && !process.HasExited)
                        process.Kill();
                    // Clearing the field lets CreatePlayerExe pass its null check right away.
                    m_playerProcess = null;
                    CreatePlayerExe();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void CreatePlayerExe()
        {
            try
            {
                if (m_playerProcess == null)
                {
                    // Runs off the caller thread because WaitForExit blocks until the player ends.
                    Task.Run(() =>
                    {
                        try
                        {
                            m_sPipeName = Guid.NewGuid().ToString();
                            // Both pipes exist before the process starts, so the player can
                            // connect with the name in its argument.
                            m_writePipe.CreatePipe(m_sPipeName);
                            m_readPipe.CreatePipe(m_sPipeName);

                            // Read again because the user id can change after construction.
                            m_startParam.uid = UserService.Instance.UserId().lUid;
                            m_startParam.pipeName = m_sPipeName;


                            // A reference to the shared template, not a copy.
                            StartProcessParam param = m_startParam;
                            // Base64 text has no spaces, so the whole parameter set passes as one
                            // argument.
                            String sArg = WupHelper.RspToBase64(param);

                            var cmdPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location);
                            // Goes up one directory: for C:\App\bin\x.exe, cmdPath is C:\App\bin,
                            // path is C:\App, and the player is
                            // C:\App\Player\playerMutilVideo.exe.
                            var path = cmdPath.Remove(cmdPath.LastIndexOf('\\'));
                            var playerExecPath = System.IO.Path.Combine(System.IO.Path.Combine(path, "Player"), "playerMutilVideo.exe");

                            m_playerProcess = Process.Start(playerExecPath, sArg);

                            // Process.Start returns null when it starts no new process.
                            if (m_playerProcess == null)
                                return;

                            m_playerProcess.WaitForExit();
                            // Cleared after exit so that a later call can launch again.
                            m_playerProcess = null;
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });
                }
            }
            catch (ArgumentNullException e)
            {
                // Exceptions inside the task are logged at its own catch, not here.
                LogHelper.LogError(e.Message);
            }
            catch (InvalidOperationException e)
            {
                LogHelper.LogError(e.Message);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Entering a room only sets the flag. Leaving also sends the player an empty audio stream
        /// list.
        /// </summary>
        public void SetInRoom(bool b)
        {
            try
            {
                m_bInRoom = b;
                if (b) return;

                var audioStream = new AudioStreams
                {
                    vInfos = new List<AudioStreamParam>(),
                    iAppid = FXService.Instance.bDevEnv ? 67 : 66
                };
                m_writePipe.NoticeStreams(ref audioStream);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region 内部方法

        /// <summary>
        /// Dispatches by uri. A null payload or an empty volume list is ignored, push status is
        /// only logged, and every exception is swallowed.
        /// </summary>
        private void OnRecvPlayerEvent(int iUri, List<byte> vData)
        {
            try
            {
                switch (iUri)
                {
                    case (int)EPlayerServiceUriType.ePUT_USER_VOLUME_PUSH_REQ:
                        {
                            if (vData == null) return;

                            var req = WupHelper.ByteToResp<UsersVolume>(vData.ToArray());

                            if (req?.vVolumes == null || req.vVolumes.Count <= 0)
                                return;

                            EventUsersVolume?.Invoke(req);

                            break;
                        }

                    case (int)EPlayerServiceUriType.ePUT_AUDIO_STREAM_PUSH_STATUS_REQ:
                        {
                            if (vData == null) return;

                            var push = WupHelper.ByteToResp<AudioPushStatus>(vData.ToArray());

                            if (null == push) return;

                            LogHelper.LogInfo($"推流状态返回 ,lUid={push.lUid},sStreamName={push.sStreamName},state={push.iState}");
                            break;
                        }

                    case (int)EPlayerServiceUriType.ePUT_UNKNOWN:
                        {
                            break;
                        }
                }
            }
            catch
            {
                //mute
            }
        }

        #endregion

        /// <summary>
        /// Lazy's default mode builds the instance once, even under concurrent first access.
        /// </summary>
        private static readonly Lazy<AVManager> _instance = new Lazy<AVManager>(() => new AVManager());
    }
}
