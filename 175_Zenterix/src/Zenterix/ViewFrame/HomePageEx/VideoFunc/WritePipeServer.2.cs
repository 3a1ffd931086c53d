/*
 * Server end of the pipe the host uses to write to the player. CreatePipe opens the base name plus
 * "2" and waits on a pool thread for the player; until the player connects, Send discards
 * messages. Commands are wrapped twice: SendToCPlusProtocal puts a typed notice into a
 * ProcessToClient with its message code, and SendToPipeProtocal Base64-encodes that, or a TafRsp,
 * into a PipeProtocol tagged with its kind. Send then queues the PipeProtocol, and a pool thread
 * writes each one as a frame whose 4-byte header holds the total frame length.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Pipes;
using System.Collections.Concurrent;
using QuaneRex;
using Wup;
using Zenterix.MessageBus;
using System.Threading;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    class WritePipeServer
    {
        internal string sPipeName { get; set; } = "636450012312287974_2610811718788501_2018";
        /// <summary>
        /// Becomes true once the player connects to this pipe; Send drops every message before
        /// that.
        /// </summary>
        private bool bCanWrite = false;


        private NamedPipeServerStream _pipe = null;

        /// <summary>
        /// Holds frames between Send and the pool thread that writes them, so callers never wait on
        /// the pipe write.
        /// </summary>
        private ConcurrentQueue<PipeProtocol> _sendQueue = new ConcurrentQueue<PipeProtocol>();


        /// <summary>
        /// Same server settings as the read pipe, but with the suffix "2"; waiting for a connection
        /// starts immediately.
        /// </summary>
        internal void CreatePipe(string sName)
        {
            try
            {
                sPipeName = sName;
                //创建pipe               
                _pipe = new NamedPipeServerStream(sPipeName + "2", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

                if (_pipe != null)
                {
                    this.StartPipeListon();
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// WaitForConnection blocks this pool thread until the player opens the pipe.
        /// </summary>
        private void StartPipeListon()
        {
            ThreadPool.QueueUserWorkItem((state) =>
            {
                try
                {
                    _pipe.WaitForConnection();
                    this.bCanWrite = true;
                }
                catch (Exception e)
                {
                }
            });
        }

        /// <summary>
        /// Maps each supported notice type to its kProcessToClient code and its Jce bytes. Types
        /// are matched exactly, so a subclass does not match; an unlisted type is still passed on
        /// as a ProcessToClient with neither field set here.
        /// </summary>
        internal void SendToCPlusProtocal<T>(T obj)
        {
            try
            {
                // A null obj throws here; the exception is swallowed and nothing is sent.
                var objType = obj.GetType();
                ProcessToClient pipeRsp = new ProcessToClient();
                if (objType == typeof(WindowNotice))
                {
                    var rsp = obj as WindowNotice;
                    if (rsp == null)
                    {
                        return;
                    }
                    pipeRsp.iUri = (int)kProcessToClient.kSecPackTypeWindowNotice;
                    pipeRsp.vData = WupHelper.RespToBytes(rsp).ToList();
                }
                else if (objType == typeof(StreamInfo))
                {
                    var rsp = obj as StreamInfo;

                    if (rsp == null)
                    {
                        return;
                    }
                    pipeRsp.iUri = (int)kProcessToClient.kSecPackTypeStreamInfo;
                    pipeRsp.vData = WupHelper.RespToBytes(rsp).ToList();
                }
                else if (objType == typeof(StopNotice))
                {
                    var rsp = obj as StopNotice;

                    if (rsp == null)
                    {
                        return;
                    }
                    pipeRsp.iUri = (int)kProcessToClient.kSecPackTypeStopNotice;
                    pipeRsp.vData = WupHelper.RespToBytes(rsp).ToList();
                }
                else if (objType == typeof(PauseNotice))
                {
                    var rsp = obj as PauseNotice;
                    if (rsp == null)
                    {
                        return;
                    }
                    pipeRsp.iUri = (int)kProcessToClient.kSecPackTypePauseNotice;
                    pipeRsp.vData = WupHelper.RespToBytes(rsp).ToList();
                }
                else if (objType == typeof(VolumeNotice))
                {
                    var rsp = obj as VolumeNotice;
                    if (rsp == null)
                    {
                        return;
                    }
                    pipeRsp.iUri = (int)kProcessToClient.kSecPackTypeVolumeNotice;
                    pipeRsp.vData = WupHelper.RespToBytes(rsp).ToList();
                }

                SendToPipeProtocal(pipeRsp);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Wraps a ProcessToClient as a data message or a TafRsp as a response message. The Jce
        /// bytes go in as Base64 text encoded to ASCII, so vData holds Base64 characters rather
        /// than the raw Jce bytes.
        /// </summary>
        internal void SendToPipeProtocal<T>(T obj)
        {
            try
            {
                var objType = obj.GetType();
                PipeProtocol pipeRsp = new PipeProtocol();
                string sData = "";
                if (objType == typeof(ProcessToClient))
                {
                    var rsp = obj as ProcessToClient;
                    if (rsp != null)
                    {
                        pipeRsp.iUri = (int)EPipeMsgType.kPipeMsgData;
                        sData = Convert.ToBase64String(WupHelper.RespToBytes(rsp));
                    }

                }
                else if (objType == typeof(TafRsp))
                {
                    var rsp = obj as TafRsp;
                    if (rsp != null)
                    {
                        pipeRsp.iUri = (int)EPipeMsgType.kPipeMsgTafRsp;
                        sData = Convert.ToBase64String(WupHelper.RespToBytes(rsp));
                    }

                }
                // Only the two listed types fill sData, so any other type sends nothing.
                if (sData.Length > 0)
                {
                    pipeRsp.vData = Encoding.ASCII.GetBytes(sData).ToList();
                    this.Send(pipeRsp);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Drops null messages, and every message sent before the player connects.
        /// </summary>
        private void Send(PipeProtocol Obj)
        {

            try
            {
                if (Obj == null)
                {
                    return;
                }

                if (!this.bCanWrite)
                {
                    return;
                }

                // Frames are queued in call order and written on a pool thread. Whichever thread
                // holds the lock writes every queued frame, so the player gets them in that order.
                _sendQueue.Enqueue(Obj);
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        if (_pipe == null)
                        {
                            return;
                        }

                        // Locking the pipe keeps two pool threads from interleaving their frames
                        // on it.
                        lock (_pipe)
                        {
                            PipeProtocol rsp;
                            while (_sendQueue.TryDequeue(out rsp))
                            {
                                // Example: a 100-byte encoded message gets the header value 104
                                // and is written as one 104-byte frame; BitConverter writes the
                                // header in machine byte order, the same order ReadPipeServer
                                // reads it in.
                                var rspBuf = WupHelper.RespToBytes(rsp);
                                var newByte = new byte[rspBuf.Length + 4];
                                var head = BitConverter.GetBytes(rspBuf.Length + 4);

                                Array.Copy(head, 0, newByte, 0, head.Length);
                                Array.Copy(rspBuf, 0, newByte, 4, rspBuf.Length);

                                _pipe.Write(newByte, 0, newByte.Length);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
            catch (Exception e)
            {
            }

        }
    }
}
