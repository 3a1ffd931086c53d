/*
 * Drives a mini player that runs as a separate process and talks back over a named pipe. Init
 * starts one pipe server under a unique name and registers signal 1400 for forwarding. Play either
 * sends the new room to a connected mini player or starts MiniPlayer.exe with that pipe name
 * encoded in its arguments. Incoming pipe packets are either network requests, which are proxied
 * through NetService with the reply sent back, or play confirmations, which join the room's chat
 * group. Closing the pipe posts an EnterWatch message for the last room and leaves its chat group.
 */
using ChannelPipe;
using MiniPlayerLocalTaf;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Wup;

namespace DaldeVio.MiniPlayer
{
    class MiniPlayHelper
    {

        private string _pipeName = "";
        ChannelPipeServer _serverPipe;
        /// <summary>
        /// Set on the first Init call, so the pipe server and the signal registration happen only
        /// once even though Play calls Init every time.
        /// </summary>
        bool _bInited = false;
        /// <summary>
        /// Set by the pipe connect and close callbacks; the signal registration reads it through
        /// its third argument.
        /// </summary>
        bool _bHasMiniPlayer = false;
        /// <summary>
        /// Room id last passed to Play, where 0 means none; ResetData leaves that room's chat
        /// group.
        /// </summary>
        private long lLastPid;
    
        public bool IsHasMiniPlayer()
        {
            if(_serverPipe !=null && _serverPipe.IsConnected())
            {
                return true;
            }
            return false;
        }

        public void Init()
        {
            try
            {
                if (!_bInited)
                {
                    _bInited = true;
                    // The random GUID keeps the pipe name unique, and the same name is handed to
                    // the spawned process so it can connect back.
                    _pipeName = "MiniPlayer_" + Guid.NewGuid().ToString();
                    _serverPipe = new ChannelPipeServer();
                    _serverPipe.ActionReceived = OnReceivedData;
                    _serverPipe.ActionClosed = OnPipeClosed;
                    _serverPipe.ActionConnected = OnPipeConnected;
                    _serverPipe.StartListen(_pipeName);
                    // Pushes on signal 1400 are forwarded to the mini player as OnPushMessage
                    // packets carrying uri 1400.
                    BelvaTra.Net.NetService.Instance.RegisterSignal(1400, OnCallMessageNotice, () => { return _bHasMiniPlayer; });

                }
            }
            catch
            {
              
            }
        }
        public void Play(long pid,ZENTERIX.GetLivingInfoRsp rsp)
        {
            // Leaves the previous room's chat group before lLastPid is overwritten; HandlePlayOk
            // joins the new one once the player confirms.
            ResetData();
            Init();
            lLastPid = pid;
            if (IsHasMiniPlayer())
            {
                try
                {
                    var paket = new MiniPlayerLocalTaf.PlayLivingMsg()
                    {
                        lPid = pid,
                        lUid = BelvaTra.FXService.Instance.UserId(false).lUid,
                        sGuid = BelvaTra.FXService.Instance.UserId(false).sGuid,
                        sUa = BelvaTra.FXService.Instance.UserId(false).sZenteRixUA,
                        iTokenType = BelvaTra.FXService.Instance.UserId(false).iTokenType,
                        sToken = BelvaTra.FXService.Instance.UserId(false).sToken,
                    };

                    var pa = Wup.WupHelper.MessageToPacket(paket, "OnPlayLiving");
                    _serverPipe.SendMessage(pa);
                }
                catch
                {
              
                }
            }
            else
            {
                // A new process is started on a worker task, and the process's own pipe connection
                // later sets _bHasMiniPlayer.
                Task.Run(() => {
                    try
                    {
                        var args = new MiniPlayerStartArgs();
                        args.lPid = pid;
                        args.sPipeName = _pipeName;
                        args.sUa = BelvaTra.FXService.Instance.UserId(false).sZenteRixUA;
                        args.sGuid = BelvaTra.FXService.Instance.UserId(false).sGuid;
                        args.lUid = BelvaTra.FXService.Instance.UserId(false).lUid;
                        args.iTokenType = BelvaTra.FXService.Instance.UserId(false).iTokenType;
                        args.sToken = BelvaTra.FXService.Instance.UserId(false).sToken;
                        args.sPlayerDir = BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerDir();
                        args.bDevEnv = BelvaTra.FXService.Instance.bDevEnv;
                        args.sMid = BelvaTra.Management.Utils.GetMachineId();
                        if(rsp != null)
                        {
                            // An optional response is serialised into the start arguments so the
                            // new process receives it together with the launch settings.
                            args.vData = Wup.WupHelper.RespToBytes(rsp).ToList();
                        }
                        var pa = Wup.WupHelper.MessageToPacket(args, args.GetType().ToString());
                        // The encoded packet is Base64 text so the binary payload can be passed as
                        // a single command-line argument.
                        var str = Convert.ToBase64String(pa.Encode());
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.FileName = "MiniPlayer.exe";
                        startInfo.Arguments = str;
                        startInfo.UseShellExecute = true;
                        Process process = new Process();
                        process.StartInfo = startInfo;
                        process.Start();
                    }
                    catch
                    {
                    }
                });

            } 
        }

        private void OnPipeConnected()
        {
            try
            {
                _bHasMiniPlayer = true;
            }
            catch
            {
            }


        }
        private void OnPipeClosed()
        {
            try
            {
                _bHasMiniPlayer = false;
                // Posted across threads with lPid still set, because ResetData below clears it.
                BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.SolvoVo.EnterWatch()
                {
                    bEnter = true,
                    lPid = lLastPid,
                    BusinessName = "小窗",
                }, BelvaTra.MsgBus.MsgBusCrossMode.CrossThread);
                ResetData();
            }
            catch
            {
            }
        }
        private void OnReceivedData(UniPacket pack)
        {
         
            try
            {
                if (string.Equals(pack.FuncName, "OnRequest", StringComparison.OrdinalIgnoreCase))
                {
                    // The original request id is captured because the reply arrives later in the
                    // callback and must carry it so the mini player can match it.
                    var oldReqid = pack.RequestId;
                    var request =  Wup.WupHelper.PacketToMessage<PacketRequest>(pack);
                    var req = new BelvaTra.Net.TafReq();
                    // The mini player's vData is an already encoded request packet that is rebuilt
                    // and sent as is.
                    req.reqPack = Wup.WupHelper.MakeupPacket(request.vData.ToArray());
                    req.OnCallRsp = (BelvaTra.Net.TafRsp obj) => {

                        var rspPkt = new PacketReponse()
                        {
                            vData = obj.rspPack.Encode().ToList(),
                            RequestId = oldReqid
                        };
                        
                        var pkt = Wup.WupHelper.MessageToPacket(rspPkt, "OnRequestRsp");
                        // Null-conditional because the pipe may be gone by the time the network
                        // reply arrives.
                        _serverPipe?.SendMessage(pkt);
                    }; 
                    BelvaTra.Net.NetService.Instance.Req(req);
                }
                else if(string.Equals(pack.FuncName, "OnPlayOK", StringComparison.OrdinalIgnoreCase))
                {
                    var rsp = WupHelper.PacketToMessage<PlayOK>(pack);
                    HandlePlayOk(rsp);
                }
            }
            catch
            {

            }

        }

        private void PushPackMessage(int uri,List<byte> data)
        {
            try
            {
                var rspPkt = new PacketPushMessage()
                {
                    vData = data,
                    iUri = uri
                };

                var pkt = Wup.WupHelper.MessageToPacket(rspPkt, "OnPushMessage");
                _serverPipe?.SendMessage(pkt);
            }
            catch
            {

            }
        }


        private void HandlePlayOk(PlayOK rsp)
        {
            try
            {
                if(rsp != null)
                {
                    // Joins the chat group only for a confirmed room id, the counterpart of the
                    // leave in ResetData.
                    BelvaTra.Net.NetService.Instance.RegChatGroup(rsp.lPid, true);
                }

            }
            catch
            {
            }
        }
        private void OnCallMessageNotice(List<byte> vData)
        {
            try
            {
                PushPackMessage(1400, vData);
            }
            catch
            {
            }
        }


        private void ResetData()
        {
            try
            {
                // Skips the leave call when no room is recorded, such as on the first Play.
                if (lLastPid != 0)
                {
                    BelvaTra.Net.NetService.Instance.RegChatGroup(lLastPid, false);
                }

                lLastPid = 0;
            }
            catch
            {
            }
        }
    }
}
