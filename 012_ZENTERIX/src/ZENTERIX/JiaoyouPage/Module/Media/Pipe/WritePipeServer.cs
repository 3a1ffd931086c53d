/*
 * Sends PipeProtocol messages to one client over the named pipe whose name is the base name plus
 * "2", framed with the same 4-byte total-length prefix that ReadPipeServer reads. The public
 * Notice methods check or wrap their arguments, serialize them and queue them through
 * AddProtocalToPipe, tagging each item with the current pipe name. A background thread started by
 * the constructor takes items one at a time and writes them. Messages are not held until a client
 * connects: an item taken while m_bPipeConnected is false, or tagged with an older pipe name, is
 * logged and dropped.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using BelvaTra;
using QuaneRex;
using ModulePlayerInterface;
using Wup;
using Wup.Jce;

namespace Zenterix.JiaoyouPage.Module.Media.Pipe
{
    public class WritePipeServer
    {
        /// <summary>
        /// Pairs a message with the base pipe name that was current when the message was queued.
        /// </summary>
        public class PipeProtocalItem
        {
            public PipeProtocol Item { set; get; }
            public string sPipeName { set; get; } = "";
        };

        private NamedPipeServerStream m_pipe;

        /// <summary>
        /// Set by the connection thread in CreatePipe and cleared by the writer on any write error.
        /// After an error, messages are dropped until a later CreatePipe accepts a new connection.
        /// </summary>
        public bool m_bPipeConnected { get; set; }

        private string m_sPipeName = "";
        private BlockingCollection<PipeProtocalItem> m_pipeProtocalItems = new BlockingCollection<PipeProtocalItem>();

        public WritePipeServer()
        {
            try
            {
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
                m_sPipeName = sName;

                // Same single-instance byte-mode setup as the read pipe, but with "2" appended to
                // the base name.
                m_pipe = new NamedPipeServerStream(m_sPipeName + "2", PipeDirection.InOut, 1,
                    PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

                if (m_pipe == null)
                {
                    LogHelper.LogError("Write Pipe Create failure..");
                }
                else
                {
                    LogHelper.LogError("Write Pipe Create ok and wait for connect...");
                    ThreadStart threadStart = new ThreadStart(() =>
                    {
                        try
                        {
                            // Only waits for the client. Writing happens on the separate writer
                            // thread, which checks m_bPipeConnected before each write.
                            m_pipe.WaitForConnection();
                            m_bPipeConnected = true;
                            LogHelper.LogInfo("write pipe connected ");
                        }
                        catch (Exception exception)
                        {
                            LogHelper.LogError(exception.Message);
                        }
                    });
                    Thread threadPipe = new Thread(threadStart);
                    threadPipe.IsBackground = true;
                    threadPipe.Start();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        public void RunWriteThreadLogic()
        {
            try
            {
                ThreadStart threadStart = new ThreadStart(() =>
                {
                    try
                    {
                        // One stopwatch is reused for every message: started before encoding,
                        // stopped after the write, and reset after the check.
                        Stopwatch watcher = new Stopwatch();
                        while (true)
                        {
                            try
                            {
                                PipeProtocalItem? item = null;
                                if (m_pipeProtocalItems.TryTake(out item, Timeout.Infinite))
                                {
                                    if (m_bPipeConnected && item!.sPipeName == m_sPipeName)
                                    {
                                        watcher.Start();
                                        // Serializes the message into a packet, using the same
                                        // fixed string arguments for every message.
                                        byte[] buffer = WupHelper.MakeupPacket<PipeProtocol>(item.Item, "bb", "aa", "tRsp")
                                            .Encode();

                                        // Adds a 4-byte total length that counts the header
                                        // itself. Example: a 200-byte packet becomes a 204-byte
                                        // buffer whose first 4 bytes encode 204, followed by the
                                        // packet.
                                        byte[] newBuffer = new byte[buffer.Length + 4];

                                        byte[] dwLength = BitConverter.GetBytes(buffer.Length + 4);
                                        Array.Copy(dwLength, 0, newBuffer, 0, dwLength.Length);

                                        Array.Copy(buffer, 0, newBuffer, 4, buffer.Length);

                                        m_pipe?.Write(newBuffer, 0, newBuffer.Length);
                                        watcher.Stop();
                                        // Encoding plus writing that takes over 100 ms is logged
                                        // with the message uri; the message has still been
                                        // written.
                                        if (watcher.ElapsedMilliseconds > 100)
                                        {
                                            LogHelper.LogError(
                                                $"pipe send timeout={watcher.ElapsedMilliseconds} uri={item.Item.iUri}");
                                        }

                                        watcher.Reset();
                                    }
                                    else
                                    {
                                        // The dropped message is not queued again.
                                        LogHelper.LogError(
                                            $"skip msg, uri:{item!.Item.iUri}, write pipe connected:{m_bPipeConnected}, pipe:{item.sPipeName}, cur:{m_sPipeName}");
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                LogHelper.LogError(exception.Message);
                                // Any failure, a broken pipe included, marks the pipe as
                                // disconnected, so later items are dropped instead of written; the
                                // loop itself keeps running.
                                m_bPipeConnected = false; 
                            }
                        }
                    }
                    catch
                    {
                    }
                });
                Thread oThread = new Thread(threadStart);
                oThread.IsBackground = true;
                oThread.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues the given bytes under the uri without further serialization.
        /// </summary>
        public void AddProtocalToPipe(List<byte> obj, int lUri)
        {
            try
            {
                PipeProtocol pipe = new PipeProtocol();
                pipe.iUri = lUri;
                pipe.vData = obj;
                PipeProtocalItem item = new PipeProtocalItem();
                item.sPipeName = m_sPipeName;
                item.Item = pipe;
                m_pipeProtocalItems.Add(item);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Serializes the struct to bytes first, then queues it the same way as the byte overload.
        /// </summary>
        public void AddProtocalToPipe(JceStruct jce, int lUri)
        {
            try
            {
                PipeProtocol pipe = new PipeProtocol();
                pipe.iUri = lUri;
                pipe.vData = WupHelper.RespToBytes<JceStruct>(jce).ToList();

                PipeProtocalItem item = new PipeProtocalItem();
                item.sPipeName = m_sPipeName;
                item.Item = pipe;
                m_pipeProtocalItems.Add(item);
            }
            catch
            {
            }
        }

        #region interface

        public void NoticeAudioVolume(int v)
        {
            try
            {
                // Accepts -1 through 100; any other value is dropped without sending or logging.
                if (v is < -1 or > 100)
                {
                    return;
                }

                VolumeParam param = new VolumeParam() { iVolume = v };
                // Sent directly as a VolumeParam under uri 3, whereas the other audio settings are
                // nested inside PlayAudioSetStatus.
                AddProtocalToPipe(param, 3);

                LogHelper.LogInfo($"notice volume: {v}");
            }
            catch
            {
            }
        }

        public void NoticeAudioDenoise(bool b)
        {
            try
            {
                // Two-level encoding: the flag struct is serialized into param, and the wrapper's
                // status field names the setting those bytes hold.
                SetDenoiseEnabled sStatus = new SetDenoiseEnabled() { enable = b };
                
                PlayAudioSetStatus param = new PlayAudioSetStatus();
                param.status = (int)ModulePlayerInterface.PlayAudioSetStatusEventItem.AEC_DENOISE;
                param.param = WupHelper.RespToBytes<SetDenoiseEnabled>(sStatus).ToList();

                AddProtocalToPipe(param, (int)ModulePlayerInterface.eAVSetType.ePresenterSendAudioProcessStatus);
            }
            catch
            {
            }
        }

        public void NoticeAudioAECE(bool b)
        {
            try
            {
                // Same nesting as the denoise notice, with the echo-canceller status.
                SetAECEnabled sStatus = new SetAECEnabled() { enable = b };
                
                PlayAudioSetStatus param = new PlayAudioSetStatus();
                param.status = (int)ModulePlayerInterface.PlayAudioSetStatusEventItem.AEC_ECHO_CANCELLER;
                param.param = WupHelper.RespToBytes<SetAECEnabled>(sStatus).ToList();

                AddProtocalToPipe(param, (int)ModulePlayerInterface.eAVSetType.ePresenterSendAudioProcessStatus);
            }
            catch
            {
            }
        }

        public void NoticeMicVolume(int v)
        {
            try
            {
                // Same -1 to 100 range as NoticeAudioVolume.
                if (v is < -1 or > 100)
                {
                    return;
                }
                
                SetMicVolume sStatus = new SetMicVolume(){volume=v};

                PlayAudioSetStatus param = new PlayAudioSetStatus();
                param.status = (int)ModulePlayerInterface.PlayAudioSetStatusEventItem.MIC_VOLUME;
                param.param = WupHelper.RespToBytes<SetMicVolume>(sStatus).ToList();

                AddProtocalToPipe(param, (int)ModulePlayerInterface.eAVSetType.ePresenterSendAudioProcessStatus);
            }
            catch
            {
            }
        }

        public void NoticeAudioStreams(AudioStreams streams)
        {
            try
            {
                PlayAudioSetStatus param = new PlayAudioSetStatus();
                param.status = (int)ModulePlayerInterface.PlayAudioSetStatusEventItem.ADD_AUDIOINFO;
                param.param = WupHelper.RespToBytes<AudioStreams>(streams).ToList();

                AddProtocalToPipe(param, (int)ModulePlayerInterface.eAVSetType.ePresenterSendAudioProcessStatus);
            }
            catch
            {
            }
        }
        
        public void NoticeVideoStreams(VideoStreamParam streams, PlayStatusEventItem status)
        {
            try
            {
                PlayVideoSetStatus param = new PlayVideoSetStatus();
                // The caller's play status is sent as its integer value.
                param.status = (int)status;
                param.param = WupHelper.RespToBytes<VideoStreamParam>(streams).ToList();

                AddProtocalToPipe(param, (int)ModulePlayerInterface.eAVSetType.ePresenterSendVideoStreamInfo);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void NoticeVoiceMuteInfo(string sInfo)
        {
            try
            {
                AIMuteInfo mInfo = new AIMuteInfo(){sMuteInfo = sInfo};
                // Sent directly as an AIMuteInfo struct, not wrapped in a status message.
                AddProtocalToPipe(mInfo, (int)eAVSetType.ePresenterSetUserVoiceMuteInfo);
            }
            catch
            {
            }
        }
        #endregion
    };
}
