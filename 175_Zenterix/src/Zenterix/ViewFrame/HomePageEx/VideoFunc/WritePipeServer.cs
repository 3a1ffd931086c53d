/*
 * Sends messages to a single client over a named pipe. CreatePipe opens the server end and waits
 * for a connection on a pool thread, and until a client connects every message is dropped.
 * SendToCPlusProtocal wraps one of five notice types in a ProcessToClient envelope.
 * SendToPipeProtocal Base64-encodes that envelope, or a TafRsp, inside a PipeProtocol. Send queues
 * the result and writes length-prefixed frames under a lock on the pipe. Each step swallows
 * exceptions, so a failure anywhere drops the message without notice.
 */
using Wup;
using System;
using System.Linq;
using System.Text;
using System.IO.Pipes;
using System.Collections.Concurrent;
using System.Threading;

using QuaneRex;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    class WritePipeServer
    {
        NamedPipeServerStream _pipe = null;

        readonly ConcurrentQueue<PipeProtocol> _sendQueue = new ConcurrentQueue<PipeProtocol>();

        /// <summary>
        /// Default name that CreatePipe replaces; the actual pipe name is this value with "2"
        /// appended.
        /// </summary>
        internal string sPipeName { get; set; } = "636450012312287974_2610811718788501_2018";

        /// <summary>
        /// Set by the listener thread once a client connects; Send drops every message while it is
        /// false.
        /// </summary>
        bool bCanWrite = false;

        internal void CreatePipe(string sName)
        {
            try
            {
                sPipeName = sName;
                // One server instance, byte stream mode, asynchronous I/O and in/out buffer size
                // hints of 1 byte. For example, CreatePipe("abc") listens on a pipe named abc2. If
                // the constructor throws, the catch skips starting the listener.
                _pipe = new NamedPipeServerStream(sPipeName + "2", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
                if (_pipe != null)
                {
                    StartPipeListon();
                }
            }
            catch (Exception)
            {
            }
        }

        void StartPipeListon()
        {
            // WaitForConnection blocks until a client connects, so it runs on a pool thread and
            // the caller is not held. Send can write only after it returns.
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    _pipe.WaitForConnection();
                    bCanWrite = true;
                }
                catch (Exception)
                {
                }
            });
        }


        /// <summary>
        /// Picks a URI code by exact runtime type (WindowNotice 1, StreamInfo 2, StopNotice 3,
        /// PauseNotice 4, VolumeNotice 5) and stores the object's serialized bytes as vData.
        /// Subclasses do not match, because the types are compared exactly. A null obj throws at
        /// GetType and the exception is swallowed, so nothing is sent.
        /// </summary>
        internal void SendToCPlusProtocal(object obj)
        {
            try
            {
                Type type = obj.GetType();
                QuaneRex.ProcessToClient sendObj = new QuaneRex.ProcessToClient();
                if (type == typeof(QuaneRex.WindowNotice))
                {
                    QuaneRex.WindowNotice Obj = obj as QuaneRex.WindowNotice;
                    if (Obj == null)
                    {
                        return;
                    }
                    sendObj.iUri = 1;
                    sendObj.vData = WupHelper.RespToBytes(Obj).ToList();
                }
                else if (type == typeof(QuaneRex.StreamInfo))
                {
                    QuaneRex.StreamInfo Obj = obj as QuaneRex.StreamInfo;
                    if (Obj == null)
                    {
                        return;
                    }
                    sendObj.iUri = 2;
                    sendObj.vData = WupHelper.RespToBytes(Obj).ToList();
                }
                else if (type == typeof(QuaneRex.StopNotice))
                {
                    QuaneRex.StopNotice Obj = obj as QuaneRex.StopNotice;
                    if (Obj == null)
                    {
                        return;
                    }
                    sendObj.iUri = 3;
                    sendObj.vData = WupHelper.RespToBytes(Obj).ToList();
                }
                else if (type == typeof(QuaneRex.PauseNotice))
                {
                    QuaneRex.PauseNotice Obj = obj as QuaneRex.PauseNotice;
                    if (Obj == null)
                    {
                        return;
                    }
                    sendObj.iUri = 4;
                    sendObj.vData = WupHelper.RespToBytes(Obj).ToList();
                }
                else if (type == typeof(QuaneRex.VolumeNotice))
                {
                    QuaneRex.VolumeNotice Obj = obj as QuaneRex.VolumeNotice;
                    if (Obj == null)
                    {
                        return;
                    }
                    sendObj.iUri = 5;
                    sendObj.vData = WupHelper.RespToBytes(Obj).ToList();
                }
                // Any other type skips every branch and still forwards the envelope with its
                // default iUri and vData.
                SendToPipeProtocal(sendObj);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A ProcessToClient goes out with URI 0 and a TafRsp with URI 3. The payload is the Base64
        /// text of the serialized object, stored as ASCII bytes. Any other type leaves str empty,
        /// so nothing is sent.
        /// </summary>
        internal void SendToPipeProtocal(object obj)
        {
            try
            {
                Type type = obj.GetType();
                QuaneRex.PipeProtocol sendObj = new QuaneRex.PipeProtocol();
                string str = "";
                if (type == typeof(QuaneRex.ProcessToClient))
                {
                    QuaneRex.ProcessToClient Obj = obj as QuaneRex.ProcessToClient;
                    if (Obj != null)
                    {
                        sendObj.iUri = 0;
                        str = Convert.ToBase64String(WupHelper.RespToBytes(Obj));
                    }
                }
                else if (type == typeof(QuaneRex.TafRsp))
                {
                    QuaneRex.TafRsp Obj = obj as QuaneRex.TafRsp;
                    if (Obj != null)
                    {
                        sendObj.iUri = 3;
                        str = Convert.ToBase64String(WupHelper.RespToBytes(Obj));
                    }
                }
                if (str.Length > 0)
                {
                    sendObj.vData = Encoding.ASCII.GetBytes(str).ToList();
                    Send(sendObj);

                }


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Queues the write on a pool thread. Each message gets its own work item, and queued
        /// messages are written in the order Send received them.
        /// </summary>
        private void Send(PipeProtocol Obj)
        {
            try
            {
                // Messages sent before a client connects are discarded here, not kept for later.
                if (Obj == null || !bCanWrite)
                {
                    return;
                }

                _sendQueue.Enqueue(Obj);
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        if (_pipe == null)
                        {
                            return;
                        }
                        // Serialises concurrent pool-thread writes so that frames never interleave
                        // on the pipe, and drains the queue in the order Send filled it.
                        lock (_pipe)
                        {
                            QuaneRex.PipeProtocol o;
                            // Each work item drains everything queued so far, so a later work item
                            // may find the queue already empty and write nothing.
                            while (_sendQueue.TryDequeue(out o))
                            {
                                byte[] buf = WupHelper.RespToBytes(o);
                                byte[] sendBuf = new byte[buf.Length + 4];
                                // The 4-byte prefix counts itself plus the payload and uses
                                // BitConverter's host byte order. For example, a 10-byte payload
                                // gives a prefix of 14 and a 14-byte write.
                                byte[] length = BitConverter.GetBytes(buf.Length + 4);
                                Array.Copy(length, 0, sendBuf, 0, length.Length);
                                Array.Copy(buf, 0, sendBuf, 4, buf.Length);

                                // If Write throws, the catch ends this drain, and messages still
                                // queued wait for the next Send's work item.
                                _pipe.Write(sendBuf, 0, sendBuf.Length);
                            }
                        }

                    }
                    catch (Exception)
                    {
                    }

                }, Obj);


            }
            catch (Exception)
            {
            }
        }

    }
}
