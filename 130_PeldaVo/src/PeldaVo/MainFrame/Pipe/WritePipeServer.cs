/*
 * Sends JCE messages over a named pipe, where callers on any thread enqueue items and a single
 * background thread writes them out as length-prefixed packets. The constructor starts the writer
 * thread, which blocks on the queue before any pipe exists. CreatePipe opens the server end and
 * waits for a client on its own thread, then sets m_bPipeConnected. The Notice methods wrap
 * settings into JCE structs, serialize them, and enqueue them via AddProtocalToPipe, each stamped
 * with the current pipe name. m_pipe, m_sPipeName and m_bPipeConnected are shared across these
 * threads, and items the writer takes while disconnected or under another name are dropped.
 */
using QuaneRex;
using ModulePlayerInterface;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using Wup;
using static PeldaVo.MainFrame.Pipe.WritePipeServer;

namespace PeldaVo.MainFrame.Pipe
{
    public partial class WritePipeServer

    {
        /// <summary>
        /// Stays null until CreatePipe runs. Only the writer thread writes to it.
        /// </summary>
        private NamedPipeServerStream? m_pipe;
        private string m_sPipeName;
        /// <summary>
        /// Hands items from callers to the single writer thread, which takes them one at a time in
        /// the order they were added.
        /// </summary>
        private readonly BlockingCollection<PipeProtocalItem> m_pipeProtocalItems = new BlockingCollection<PipeProtocalItem>();
        /// <summary>
        /// Set true by the connection thread in CreatePipe and false by the writer after a failed
        /// send. The writer checks it before each packet.
        /// </summary>
        public bool m_bPipeConnected { get; set; } = false;

        public WritePipeServer()
        {
            try
            {
                // Started here, before any pipe exists, so the thread simply waits on the queue
                // until items arrive.
                RunWriteThreadLogic();
            }
            catch
            {

            }

        }

        internal void CreatePipe(string sName)
        {
            try
            {
                // Items queued from now on are stamped with this name. The OS-level pipe is
                // created with "2" appended, so "abc" becomes "abc2".
                m_sPipeName = sName;
                // Allows one server instance, uses byte mode with the asynchronous option, and
                // sets in and out buffer sizes of 1.
                m_pipe = new System.IO.Pipes.NamedPipeServerStream(m_sPipeName + "2", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
                if (m_pipe == null)
                {
                    LogHelper.LogError("Write Pipe Create failure..");
                    return;
                }
                LogHelper.LogError("Write Pipe Create ok and wait for connect...");
                // WaitForConnection blocks, so it runs on a background thread. CreatePipe returns
                // at once with m_bPipeConnected still false.
                new Thread(new ThreadStart(delegate ()
                {
                    try
                    {
                        m_pipe.WaitForConnection();
                        m_bPipeConnected = true;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                        return;
                    }
                }))
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void RunWriteThreadLogic()
        {
            try
            {
                new Thread(new ThreadStart(delegate ()
                {

                    try
                    {
                        Stopwatch sw = new Stopwatch();
                        while (true)
                        {
                            try
                            {
                                // A timeout of -1 waits until an item arrives. The continue only
                                // covers a false return.
                                if (!m_pipeProtocalItems.TryTake(out PipeProtocalItem res, -1))
                                {
                                    continue;
                                }

                                // Items are discarded, not requeued, when taken before a client
                                // connects, after a failed send, or when stamped with an earlier
                                // pipe name. For example, an item queued under "abc" is dropped
                                // once CreatePipe("xyz") has run.
                                if (!m_bPipeConnected || res.sPipeName != m_sPipeName)
                                {
                                    continue;
                                }

                                sw.Restart();
                                // The PipeProtocol item is wrapped into a WUP packet and encoded,
                                // giving the body of the frame.
                                byte[] body = WupHelper.MakeupPacket(res.Item, "bb", "aa", "tRsp").Encode();
                                // Frame layout is a 4-byte length that counts itself, in
                                // BitConverter's host byte order, then the body. A 10-byte body
                                // gives a length value of 14 and a 14-byte packet.
                                byte[] packet = new byte[body.Length + 4];
                                byte[] len = BitConverter.GetBytes(body.Length + 4);
                                Buffer.BlockCopy(len, 0, packet, 0, len.Length);
                                Buffer.BlockCopy(body, 0, packet, 4, body.Length);
                                m_pipe?.Write(packet, 0, packet.Length);
                                sw.Stop();
                                // Only sends that take longer than 100 ms are logged, together
                                // with the message's uri.
                                if (sw.ElapsedMilliseconds > 100)
                                {
                                    LogHelper.LogError($"pipe send timeout={sw.ElapsedMilliseconds} uri={res.Item.iUri}");
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.Message);
                                // Any failure while encoding or writing marks the pipe
                                // disconnected. Later items are then dropped until the connection
                                // thread sets the flag again, and the loop keeps running.
                                m_bPipeConnected = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }

                }))
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Pairs a payload with the pipe name current at enqueue time, which the writer compares
        /// against m_sPipeName.
        /// </summary>
        public class PipeProtocalItem
        {
            public PipeProtocol Item { get; set; } = null;
            public string sPipeName { get; set; } = "";
        }
        /// <summary>
        /// Builds the PipeProtocol from the uri and bytes and queues it. It can be called from any
        /// thread, and exceptions are swallowed.
        /// </summary>
        public void _addProtocalToPipe(List<byte> obj, int lUri)
        {
            try
            {
                var item = new PipeProtocol();
                item.iUri = lUri;
                item.vData = obj;
                var res = new PipeProtocalItem();
                res.sPipeName = m_sPipeName;
                res.Item = item;
                m_pipeProtocalItems.Add(res);

            }
            catch
            {
            }
        }
        public void AddProtocalToPipe(Wup.Jce.JceStruct jce, int lUri)
        {
            // The JCE struct is serialized to bytes here, so the writer later encodes it a second
            // time inside the WUP packet.
            _addProtocalToPipe(WupHelper.RespToBytes(jce).ToList(), lUri);
        }
        public void NoticeAudioVolume(int v)
        {
            try
            {
                // Only -1 to 100 is accepted. Values such as 101 or -2 return without sending
                // anything.
                if (v < -1 || v > 100)
                {
                    return;
                }
                var param = new VolumeParam { iVolume = v };
                // Sent directly as a VolumeParam under its own uri, unlike the PlayAudioSetStatus
                // wrapping the other audio settings use.
                AddProtocalToPipe(param, (int)PipeKeyValue.RecvAudioControlVolumeAdjust);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        public void NoticeAudioDenoise(bool b)
        {
            try
            {
                var param = new SetDenoiseEnabled { enable = b };
                // The setting struct is serialized into the param bytes, and the status code tells
                // the receiver which setting those bytes hold. The outer struct is serialized
                // again on enqueue.
                var res = new PlayAudioSetStatus { status = (int)EAudleSetStatus.E_AUDIT_SET_DENOISE_ENABLED, param = WupHelper.RespToBytes(param).ToList() };
                AddProtocalToPipe(res, (int)PipeKeyValue.RecvUserControAudioSetStatus);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        public void NoticeAudioAECE(bool b)
        {
            try
            {
                var param = new SetAECEnabled { enable = b };
                var res = new PlayAudioSetStatus { status = (int)EAudleSetStatus.E_AUDIT_SET_AEC_ENABLED, param = WupHelper.RespToBytes(param).ToList() };
                AddProtocalToPipe(res, (int)PipeKeyValue.RecvUserControAudioSetStatus);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void NoticeMicVolume(int v)
        {
            try
            {
                // Same -1 to 100 range as NoticeAudioVolume, but the value is wrapped in
                // PlayAudioSetStatus.
                if (v < -1 || v > 100)
                {
                    return;
                }
                var param = new SetMicVolume { volume = v };
                var res = new PlayAudioSetStatus { status = (int)EAudleSetStatus.E_AUDIT_SET_MIC_VOLUME, param = WupHelper.RespToBytes(param).ToList() };

                AddProtocalToPipe(res, (int)PipeKeyValue.RecvUserControAudioSetStatus);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void NoticeStreams(ref AudioStreams streams)
        {
            try
            {
                // The whole stream list is sent as one message. Each stream is logged only after
                // it has been queued, and the streams argument is never reassigned.
                var res = new PlayAudioSetStatus { status = (int)EAudleSetStatus.E_AUDIT_SET_ALL_STREAM_LIST, param = WupHelper.RespToBytes(streams).ToList() };
                AddProtocalToPipe(res, (int)PipeKeyValue.RecvUserControAudioSetStatus);

                BelvaTra.Log.LogUtils.Log("MainFrame", $"sdk-param=", (int)(BelvaTra.Log.LogUtils.LogLevel.INFO));
                foreach (var v in streams.vInfos)
                {
                    BelvaTra.Log.LogUtils.Log("MainFrame", $"isPusher={v.isPusher} uid={v.lUid} streamName={v.sStreamName} nick={v.sNick}", (int)(BelvaTra.Log.LogUtils.LogLevel.INFO));
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void NoticeCloudTask(ref CloudStreamTaskModify task)
        {
            try
            {
                // The task struct is queued as-is under its own uri, without a PlayAudioSetStatus
                // wrapper.
                AddProtocalToPipe(task, (int)PipeKeyValue.RecvClodUpdateStreamTask);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }
    }
}
