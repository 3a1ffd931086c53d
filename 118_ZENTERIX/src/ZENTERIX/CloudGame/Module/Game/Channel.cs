/*
 * Carries cloud-game session traffic over one WebSocket wrapper. Outgoing commands are queued and
 * sent in order by one background thread, each wrapped in a CloudGamePacket; protocol traffic
 * rides as a ProtocolPacket inside packets whose command is "control". Incoming bytes are decoded
 * and routed first to lasting push handlers keyed by command or protocol id, then to one-shot
 * response callbacks that the request overloads register before queuing. The wrapper's connect,
 * close and failure events are raised again as this class's events. Disconnect completes the send
 * queue, which ends the sender thread and turns every later send into a silent no-op.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zenterix.CloudGame.ViewModel.Model;
using ZENTERIX;
using Wup;
using Wup.Jce;
using Zenterix.CloudGame.Utility;

#endregion

namespace Zenterix.CloudGame.Module.Game
{
    internal class Channel
    {
        /// <summary>
        ///     WebSocket 连接成功事件
        /// </summary>
        internal event Action ConnectedEvent;

        /// <summary>
        ///     WebSocket 断开事件
        /// </summary>
        internal event Action<bool> DisconnectedEvent;

        /// <summary>
        ///     连接失败事件
        /// </summary>
        internal event Action ConnectFailedEvent;
        
        /// <summary>
        /// Handler for server pushes keyed by command string; it gets the whole decoded
        /// CloudGamePacket, and AddCommandPush can chain several handlers on one command.
        /// </summary>
        public delegate void CgCommandPushDelegate(CloudGamePacket cgPack);

        /// <summary>
        /// Handler for control-protocol pushes; it gets only the inner payload bytes of the
        /// ProtocolPacket, not the id.
        /// </summary>
        public delegate void CgProtocolPushDelegate(byte[] packetBytes);
        
        private readonly WSWrapper _ws = new WSWrapper();
        private readonly BlockingCollection<WSCommand> _cmd_queue = new BlockingCollection<WSCommand>();
        
        //Control 协议指令相应回调方法
        private readonly Dictionary<int, Action<byte[]>> _reqProtocolDict = new Dictionary<int, Action<byte[]>>();
        /// <summary>
        /// One-shot callbacks keyed by the expected response command; each is removed when its
        /// response arrives, and registering the same key again replaces the earlier callback, so
        /// one request per response command can be pending.
        /// </summary>
        private readonly Dictionary<string, Action<CloudGamePacket>> _reqCmdDict = new Dictionary<string, Action<CloudGamePacket>>();
        /// <summary>
        /// Push handlers are never removed, unlike the one-shot dictionaries, and adding to an
        /// existing key chains the new delegate onto the old one.
        /// </summary>
        private readonly ConcurrentDictionary<string, CgCommandPushDelegate> _cmdPushActions = new ConcurrentDictionary<string, CgCommandPushDelegate>();
        private readonly ConcurrentDictionary<int, CgProtocolPushDelegate> _protocolPushActions = new ConcurrentDictionary<int, CgProtocolPushDelegate>();
        /// <summary>
        /// Guards _reqProtocolDict, as _dictCmdLock guards _reqCmdDict, so a registration cannot
        /// interleave with the lookup-and-remove done on receipt.
        /// </summary>
        private readonly object _dictProtocolLock = new object();
        private readonly object _dictCmdLock = new object();

        public Channel()
        {
            _ws.ReceiveDataEvent += _onReceiveDataEvent;
            _ws.ClosedEvent += _onWSClosedEvent;
            _ws.ConnectedEvent += _onConnectedEvent;
            _ws.ConnectFailedEvent += _onWSConnectFailedEvent;

            // A single background thread drains the queue so sends go out one at a time in the
            // order they were queued. The thread is a background thread, so it does not keep the
            // process alive, and it ends once Disconnect completes the queue.
            var cmdThread = new Thread(() =>
            {
                // TryTake with -1 waits with no timeout; once Disconnect has completed the queue
                // and it is empty, TryTake returns false and IsCompleted ends the loop.
                while (!_cmd_queue.IsCompleted)
                {
                    // A failure while building or sending is swallowed so the sender thread keeps
                    // running; that command is lost.
                    try
                    {
                        //22-12-23 阻塞式耗时获取处理队列
                        if (_cmd_queue.TryTake(out var cmd, (-1)))
                        {
                            if (cmd == null) continue;
                            if (_ws == null) continue;
                            var cpack = new CloudGamePacket
                            {
                                sCommand = cmd.command,
                                sToken = cmd.token,
                                packetBytes = cmd.packet
                            };
                            _ws.SendRaw(cpack.RespToBytes());
                        }
                    }
                    catch
                    {
                    }
                }
            });
            cmdThread.IsBackground = true;
            cmdThread.Start();
        }

        private void _onWSConnectFailedEvent()
        {
            ConnectFailedEvent?.Invoke();
        }

        /// <summary>
        ///     从字节流生成协议体
        /// </summary>
        /// <param name="packetDataBytes"></param>
        /// <returns></returns>
        private static CloudGamePacket GetPacketFromBytes(byte[] packetDataBytes)
        {
            // A decode failure is logged and turned into null, which _onReceiveDataEvent logs
            // again with the frame length.
            try
            {
                var ins = new JceInputStream(packetDataBytes);
                var packet = new CloudGamePacket();
                packet.ReadFrom(ins);
                return packet;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Translate Packet From Bytes Failed! exception=>{e}");
            }

            return null;
        }

        internal static ProtocolPacket ExtractProtocolPacket(byte[] packetBytes)
        {
            try
            {
                var ins = new JceInputStream(packetBytes);
                var packet = new ProtocolPacket();
                packet.ReadFrom(ins);
            
                return packet;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Process Cloud Game Control Protocol Failed! exception=>{e}");
            }

            return null;
        }

        public void AddCommandPush(string cmd, CgCommandPushDelegate action)
        {
            // For an existing key the delegates are combined, so adding A then B makes one push
            // invoke A then B, and adding the same delegate twice invokes it twice.
            _cmdPushActions.AddOrUpdate(cmd, action,(s ,actions)=> actions += action);
        }

        public void AddProtocolPush(ProtocolId id, CgProtocolPushDelegate action)
        {
            _protocolPushActions.AddOrUpdate((int)id, action,(i , actions)=> actions += action);
        }

        /// <summary>
        ///     分发收到的数据包
        /// </summary>
        private void _onReceiveDataEvent(byte[] dataBytes)
        {
            // Order of dispatch: undecodable frames are logged, empty commands dropped, command
            // push handlers take precedence, then other commands go to one-shot callbacks and
            // "control" packets are unwrapped for protocol routing.
            var packet = GetPacketFromBytes(dataBytes);
            if (packet != null)
            {
                if (string.IsNullOrEmpty(packet.sCommand))
                {
                    return;
                }

                // A push handler consumes the packet and returns, so a push registered for
                // "control" would bypass all protocol routing below.
                if (_cmdPushActions.ContainsKey(packet.sCommand))
                {
                    _cmdPushActions[packet.sCommand]?.Invoke(packet);
                    return;
                }

                if (packet.sCommand != "control")
                {
                    // The callback is taken and removed under the lock but run outside it, so a
                    // callback that sends a new request for the same response command keeps its
                    // new registration; a response nobody waits for is dropped.
                    Action<CloudGamePacket> callback = null;
                    lock (_dictCmdLock)
                    {
                        if (_reqCmdDict.ContainsKey(packet.sCommand))
                        {
                            callback = _reqCmdDict[packet.sCommand];
                            _reqCmdDict.Remove(packet.sCommand);
                        }
                    }

                    callback?.Invoke(packet);
                }
                //控制消息指令
                else if (packet.packetBytes != null && packet.packetBytes.Count > 0)
                {
                    //提取真正的控制指令
                    var protocolPack = ExtractProtocolPacket(packet.packetBytes.ToArray());


                    // A protocol id with a push handler goes only to that handler, never to a
                    // pending one-shot callback for the same id.
                    var isPushMessage = false;
                    if (protocolPack != null)
                    {
                        isPushMessage = _protocolPushActions.ContainsKey(protocolPack.protocolId);
                        if (isPushMessage)
                        {
                            _protocolPushActions[protocolPack.protocolId]?.Invoke(protocolPack.packetBytes.ToArray());
                        }
                    }

                    if (isPushMessage || packet.sCommand != "control")
                    {
                        return;
                    }
                    
                    //非推送信息
                    if(protocolPack == null || protocolPack.protocolId == 999)return;
                    // Packets that failed to decode or carry protocol id 999 were dropped just
                    // above; otherwise the matching one-shot callback is removed and handed the
                    // inner payload.
                    Action<byte[]> callback = null;
                    lock (_dictProtocolLock)
                    {
                        if (_reqProtocolDict.ContainsKey(protocolPack.protocolId))
                        {
                            callback = _reqProtocolDict[protocolPack.protocolId];
                            _reqProtocolDict.Remove(protocolPack.protocolId);
                        }
                    }

                    callback?.Invoke(protocolPack.packetBytes.ToArray());
                }
            }
            else
            {
                LogHelper.LogError($"Receive Data Failed! dataBytes.Length={dataBytes.Length}");
            }
        }

        /// <summary>
        /// The struct is serialized at once on the caller's thread; only the bytes are queued for
        /// the sender thread.
        /// </summary>
        internal void SendCommand(string command, string token, JceStruct commandPacket)
        {
            var w = new WSCommand();
            w.command = command;
            w.token = token;
            w.packet = commandPacket.RespToBytes().ToList();
            InsertPipeData(w);
        }

        internal void SendCommand(string command, string token, byte[] packet)
        {
            var w = new WSCommand();
            w.command = command;
            w.token = token;
            w.packet = packet.ToList();
            InsertPipeData(w);
        }
        
        /// <summary>
        /// The callback is registered before the request is queued, so even a fast response finds
        /// it; a later call with the same rspCmd overwrites an unanswered one.
        /// </summary>
        internal void SendCommand(string reqCmd, string token, JceStruct commandPacket, string rspCmd,
            Action<CloudGamePacket> rspAct)
        {
            lock (_dictCmdLock)
            {
                if (_reqCmdDict.ContainsKey(rspCmd))
                {
                    _reqCmdDict[rspCmd] = rspAct;
                }
                else
                {
                    _reqCmdDict.Add(rspCmd, rspAct);
                }
            }

            SendCommand(reqCmd, token, commandPacket);
        }

        /// <summary>
        /// After Disconnect the completed queue rejects Add; the exception is ignored, so the
        /// command is dropped without telling the caller.
        /// </summary>
        private void InsertPipeData(WSCommand wcmd)
        {
            try
            {
                _cmd_queue.Add(wcmd);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Sends the id and payload as the "control" command with an empty token, the same shape
        /// _onReceiveDataEvent unwraps on the way in.
        /// </summary>
        internal void SendProtocolPack(ProtocolId protocolId, byte[] protocolBytes)
        {
            var packet = new ProtocolPacket
            {
                protocolId = (int)protocolId,
                packetBytes = protocolBytes.ToList()
            };

            SendCommand("control", string.Empty, packet);
        }
        
        /// <summary>
        /// Same register-then-send order as the command overload, keyed by the response protocol
        /// id; the callback later gets only the inner payload bytes.
        /// </summary>
        internal void SendProtocolPack(ProtocolId reqProtocolId, ProtocolId rspProtocolId, byte[] protocolBytes, Action<byte[]> rspAct)
        {
            lock (_dictProtocolLock)
            {
                if (_reqProtocolDict.ContainsKey((int)rspProtocolId))
                {
                    _reqProtocolDict[(int)rspProtocolId] = rspAct;
                }
                else
                {
                    _reqProtocolDict.Add((int)rspProtocolId, rspAct);
                }
            }

            SendProtocolPack(reqProtocolId, protocolBytes);
        }

        internal void SendProtocolPack(ProtocolId reqProtocolId, ProtocolId rspProtocolId, JceStruct pack, Action<byte[]> rspAct)
        {
             SendProtocolPack(reqProtocolId, rspProtocolId, pack.RespToBytes(), rspAct);
        }

        private void _onConnectedEvent()
        {
            ConnectedEvent?.Invoke();
        }

        private void _onWSClosedEvent(bool bNormalClose)
        {
            DisconnectedEvent?.Invoke(bNormalClose);
        }

        /// <summary>
        /// Connect leaves the send queue alone, so it cannot revive a channel whose queue
        /// Disconnect has completed.
        /// </summary>
        internal void Connect(string uri)
        {
            _ws.Close();
            _ws.Connect(uri);
        }

        /// <summary>
        /// Completing the queue is one-way: the sender thread exits and later sends are dropped, so
        /// sending again needs a new Channel.
        /// </summary>
        internal void Disconnect()
        {
            _ws.Close();
            _cmd_queue.CompleteAdding();
        }
    }
}
