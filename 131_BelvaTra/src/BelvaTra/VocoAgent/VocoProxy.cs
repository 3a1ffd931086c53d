/*
 * Launches and talks to the external Voco process. The executable receives a fresh pipe name, a
 * one-time login token and the user and room ids, serialized and Base64-encoded on its command
 * line. The class then serves that pipe and writes queued messages into it once the child
 * connects. Bus messages are dispatched by type name to update handling, room jumps or view model
 * refreshes. A room jump goes through the pipe when connected and otherwise starts the process
 * with the target room; jumps by user id first look up the presenter's room over the network. The
 * flags m_bPipeConnected and bStartingVoco are shared by the sender thread, the timeout timer and
 * the pipe events.
 */
using FXPipeWrapper;
using FXPipeWrapper.IO;
using BelvaTra.MsgBus;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using VelreNex.Voco;
using VelreNex.SolvoVo;
using Wup;
using Wup.Jce;
using System;
using System.Collections.Concurrent;
using System.Linq;
using BelvaTra.VocoAgent.ViewModel;
using System.Diagnostics;
using System.Windows;
using BelvaTra.Net;
using System.Collections.Generic;
using System.Threading;
using VOCO;
using BelvaTra.Report;
using BelvaTra.Management;
using BelvaTra.Login;

namespace BelvaTra.VocoAgent
{
    //Interact with Voco process
    public class VocoProxy
    {
        /// <summary>
        /// Set and cleared by the pipe connect and disconnect events; it gates both the sender loop
        /// and direct sends.
        /// </summary>
        bool m_bPipeConnected = false;
        internal VocoBusImpl m_bus { get; set; } = new VocoBusImpl();
        /// <summary>
        /// Initial value only; StartVoco replaces it with a GUID-based name when it first creates
        /// the server.
        /// </summary>
        string m_sPipeName = "VOCO_12345";
        /// <summary>
        /// Queue of messages waiting for the pipe; only the background loop takes from it.
        /// </summary>
        BlockingCollection<JceStruct> m_vSendDatas = new BlockingCollection<JceStruct>();
        NamedPipeServer m_vocoPipeServer = null;
        Process m_vocoExe = null;
        /// <summary>
        /// True from the start of a launch until the pipe connects, the launch fails or the connect
        /// timeout fires, and it blocks further launches meanwhile.
        /// </summary>
        bool bStartingVoco = false;

        /// <summary>
        /// Created once and reused by each launch; it kills the child if the pipe does not connect
        /// within 20 seconds.
        /// </summary>
        private System.Timers.Timer connectTimeOutTimer = null;

        public VocoProxy()
        {
            try
            {
                m_bus.InvokeBusRecv = OnBuscRecvMsg;
                m_bus.RegiserMsg();

                // Single background sender. While disconnected it polls every 100 ms; while
                // connected it blocks until a message is queued and then writes it to the pipe.
                Thread thread = new Thread(() =>
                  {
                      while (true)
                      {
                          try
                          {
                              if (m_bPipeConnected)
                              {
                                  JceStruct jce = null;
                                  // A timeout of -1 waits with no limit, so the loop stays blocked
                                  // here until an item arrives.
                                  if (m_vSendDatas.TryTake(out jce, -1))
                                  {
                                      if (jce != null)
                                      {
                                          ToPipeVoco(jce);
                                      }
                                  }
                              }
                              else
                              {
                                  Thread.Sleep(100);
                              }
                          }
                          catch
                          {

                          }
                      }
                  })
                { IsBackground = true };
                thread.Start();
            }
            catch
            {
            }
        }

        private void OnBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                // Dispatch compares full type names, and unmatched types are ignored.
                if (jce.GetType().ToString() == typeof(SecDownloadRsp).ToString())
                {
                    VocoUpdateHelper.Instance.OnRecvSecDownloadRsp(jce);
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.NORRORIA.Voco.DownloadVocoRsp).ToString())
                {
                    VocoUpdateHelper.Instance.OnRecvVocoDownloadRsp(jce);
                }
                else if (jce.GetType().ToString() == typeof(EnterVocoByRoomId).ToString())
                {
                    // -1 means no room when the payload cannot be read, and it is passed on
                    // unchanged.
                    long roomId = -1;
                    try
                    {
                        EnterVocoByRoomId rsp = WupHelper.JceToResp<EnterVocoByRoomId>(jce);
                        if (rsp != null)
                        {
                            roomId = rsp.lRoomId;
                        }
                    }
                    catch
                    {

                    }

                    LogHelper.LogInfo("recv EnterVocoByRoomId room, roomid: " + roomId);

                    // The received message is forwarded as is, so a connected Voco gets the same
                    // payload.
                    JumpVocoRoomByRoomId(jce, roomId);
                }
                else if (jce.GetType().ToString() == typeof(EnterVocoByUid).ToString())
                {
                    long uid = -1;
                    try
                    {
                        EnterVocoByUid rsp = WupHelper.JceToResp<EnterVocoByUid>(jce);
                        if (rsp != null)
                        {
                            uid = rsp.lUid;
                        }
                    }
                    catch
                    {

                    }

                    LogHelper.LogInfo("recv EnterVocoByUid room, uid: " + uid);

                    JumpVocoRoomByUid(uid);
                }
                else if (jce.GetType().ToString() == typeof(RefreshPage).ToString())
                {
                    // Refreshes the live list only while the entry view is visible.
                    if (VocoViewModel.Instance.m_bUIVisible)
                    {
                        VocoViewModel.Instance.ReqLivingItem();
                    }
                }
                else if (jce.GetType().ToString() == typeof(ShowVocoEntry).ToString())
                {
                    // Only the audience tab name is taken from the entry message.
                    var rsp = WupHelper.JceToResp<ShowVocoEntry>(jce);
                    VocoViewModel.Instance.sVocoEntryName = rsp.AudienceTabName;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns at once if the pipe is connected or a launch is pending. The pipe server is
        /// created once and reused by later launches. Each launch sends a new one-time token, the
        /// user id, machine id and channel in StartArgs, with jumpRoomId -1 meaning no target room.
        /// </summary>
        internal void StartVoco(long jumpRoomId = -1)
        {
            try
            {
                if (m_bPipeConnected || bStartingVoco)
                    return;

                bStartingVoco = true;
                //Create Service named pipe 
                if (m_vocoPipeServer == null)
                {
                    // A GUID-based name keeps this instance's pipe distinct from others.
                    m_sPipeName = "VOCO_" + Guid.NewGuid().ToString();
                    m_vocoPipeServer = new NamedPipeServer(m_sPipeName, false);
                    m_vocoPipeServer.ClientConnected += PipeServer_ClientConnected;
                    m_vocoPipeServer.ClientDisconnected += PipeServer_ClientDisconnected;
                    m_vocoPipeServer.ServerMessage += PipeServer_ServerMessage;
                    m_vocoPipeServer.Start();
                }

                // Key holds the token type and Value the token; they map to iTokenType and sToken.
                KeyValuePair<int, string> tokenPair = LoginService.Instance.GetOTP();

                var proc_data = WupHelper.RespToBytes(new StartArgs
                {
                    sPipeName = m_sPipeName,
                    lRoomId = jumpRoomId,
                    lUid = FXService.Instance.UserId(false).lUid,
                    sToken = tokenPair.Value,
                    iTokenType = tokenPair.Key,
                    sMid = Management.Utils.GetMachineId(),
                    sCha = FXService.Instance.ExeCha
                });

                LogHelper.LogInfo("启动Voco进程");

                // Without the executable the launch is abandoned and bStartingVoco is cleared, so
                // a later call can try again.
                if (!string.IsNullOrEmpty(VocoUpdateHelper.Instance.sVocoPath) && System.IO.File.Exists(VocoUpdateHelper.Instance.sVocoPath))
                {
                    // The serialized StartArgs follow a fixed leading argument as one Base64
                    // token, which keeps the binary data safe to pass on a command line.
                    ProcessStartInfo psi = new ProcessStartInfo
                    {
                        FileName = VocoUpdateHelper.Instance.sVocoPath,
                        UseShellExecute = false,
                        Arguments = "_startbyhuya_ " + Convert.ToBase64String(proc_data),
                    };

                    try
                    {
                        m_vocoExe = Process.Start(psi);
                        if (m_vocoExe!=null)
                        {
                            LogHelper.LogInfo(string.Format("Voco进程已启动, ID={0}, pipeName={1}", m_vocoExe.Id, m_sPipeName));

                            if (connectTimeOutTimer == null)
                            {
                                connectTimeOutTimer = new System.Timers.Timer();
                                // The connect deadline, in milliseconds.
                                connectTimeOutTimer.Interval = 20000;
                                connectTimeOutTimer.Elapsed += (s, e) =>
                                {
                                    try
                                    {
                                        // The timer is stopped when it fires, so each launch gets
                                        // one check.
                                        connectTimeOutTimer.Stop();
                                        if (!m_bPipeConnected)
                                        {
                                            LogHelper.LogError("pipe connect time out! ");
                                            bStartingVoco = false;
                                            // The child is killed, and with bStartingVoco cleared
                                            // the next StartVoco can launch again.
                                            m_vocoExe?.Kill();
                                        }


                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.LogError(ex.Message);
                                    }
                                };
                            }
                            // Stopping before starting resets the countdown to a full 20 seconds
                            // on every launch.
                            connectTimeOutTimer?.Stop();
                            connectTimeOutTimer?.Start();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(string.Format("Voco进程启动异常:{0}",ex.ToString()));
                        bStartingVoco = false;
                    }
                }
                else
                {
                    LogHelper.LogError("Voco不存在:" + VocoUpdateHelper.Instance.sVocoPath);
                    bStartingVoco = false;
                }
            }
            catch (Exception e)
            {
                bStartingVoco = false;
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// When connected, the message is queued for the sender thread. Otherwise Voco is started
        /// with roomId in StartArgs; the message itself is not queued, and nothing happens if a
        /// launch is already pending.
        /// </summary>
        internal void JumpVocoRoomByRoomId(JceStruct jce, long roomId)
        {
            try
            {
                if (m_bPipeConnected)
                {
                    m_vSendDatas.Add(jce);
                }
                else
                {
                    StartVoco(roomId);
                }
            }
            catch
            {

            }
        }

        internal void JumpVocoRoomByUid(long uid)
        {
            try
            {
                // A negative uid skips the lookup and opens Voco with no target room.
                if (uid < 0)
                {
                    JumpVocoRoomByRoomId(new EnterVocoByRoomId { lRoomId = -1 }, -1);
                    return;
                }

                GetPresenterRoomReq getRoomReq = new GetPresenterRoomReq
                {
                    tId = FXService.Instance.UserId(false),
                    lPid = uid
                };
                TafReq Req = new TafReq();
                Req.reqPack = WupHelper.MakeupPacket(getRoomReq, "voco_ui", "getPresenterRoom");
                // Runs when the network reply arrives. Any failure leaves roomId at -1, and the
                // jump still happens, so Voco opens with no room.
                Req.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        long roomId = -1;
                        try
                        {
                            if (obj != null && obj.iSuccess == 0 && obj.rspPack != null)
                            {
                                GetPresenterRoomRsp rsp = WupHelper.PacketToResp<GetPresenterRoomRsp>(obj.rspPack);
                                if (rsp != null)
                                {
                                    roomId = rsp.lRoomId;
                                    LogHelper.LogInfo("gotten presenter room, roomid: " + roomId);
                                }
                            }
                            else
                            {
                                LogHelper.LogError($"getPresenterRoom error, obj is null?{obj == null}, iSuccess = {obj?.iSuccess}, retCode = {obj?.retCode}");
                            }
                        }
                        catch
                        {

                        }

                        // A new EnterVocoByRoomId carries the resolved room, so a connected Voco
                        // receives it through the pipe.
                        EnterVocoByRoomId req = new EnterVocoByRoomId() { lRoomId = roomId };
                        JumpVocoRoomByRoomId(req, roomId);
                    }
                    catch
                    {

                    }
                };

                NetService.Instance.Req(Req);
            }
            catch
            {

            }
        }

        private void PipeServer_ServerMessage(object sender, DataArgs e)
        {
        }

        /// <summary>
        /// A connection ends the pending launch: it cancels the timeout and lets the sender loop
        /// start draining the queue.
        /// </summary>
        private void PipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                if (connectTimeOutTimer != null && connectTimeOutTimer.Enabled)
                {
                    connectTimeOutTimer.Stop();
                }
                m_bPipeConnected = true;
                bStartingVoco = false;
                LogHelper.LogInfo("Pipe is connect.");
            }
            catch
            {
            }
        }

        private void PipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                if (connectTimeOutTimer != null && connectTimeOutTimer.Enabled)
                {
                    connectTimeOutTimer.Stop();
                }
                // Clearing both flags lets the next jump relaunch Voco.
                m_bPipeConnected = false;
                bStartingVoco = false;

                // Logs the exit code of the last launched process.
                LogHelper.LogError(string.Format("Pipe is disconnect. error={0}",m_vocoExe.ExitCode));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps the message in a PrimaryProtocol envelope, with the pack type in iUrl and the
        /// serialized message in vData, then writes the bytes to the pipe. The flag is checked
        /// again because the connection can drop after an item leaves the queue.
        /// </summary>
        private void ToPipeVoco(JceStruct jce, PrimaryPackType packType = PrimaryPackType.kSecPackTypeVoco)
        {
            try
            {
                PrimaryProtocol comboPack = new PrimaryProtocol
                {
                    iUrl = (int)packType,
                    sSecPck = "kSecPackTypeVocoEnterRoom",
                    vData = WupHelper.RespToBytes(jce).ToList()
                };
                byte[] sendData = WupHelper.RespToBytes(comboPack);

                if (m_bPipeConnected)
                {
                    m_vocoPipeServer?.PushMessage(ref sendData);
                }
                else
                {
                    LogHelper.LogError("m_bPipeConnected is false,send error.");
                }
            }
            catch
            {
            }
        }
    }
}
