/*
 * Sends serialized messages to one client process over a named pipe. CreatePipe opens a
 * single-instance server, and a background task waits for the client; once the client connects,
 * bCanWrite is set and a background thread starts draining m_vSendDatas. SendToCPlusProtocal wraps
 * a known notice in ProcessToClient with its own uri and passes it on. SendToPipeProtocal wraps
 * that result, or a TafRsp or TafPush, as Base64 ASCII bytes in a PipeProtocol and queues it. Each
 * queued item is written as one length-prefixed frame.
 */
using QuaneRex;
using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Wup;

namespace Zenterix.HomePage2.PlayerModel
{
    class WritePipeServer
    {
        /// <summary>
        /// Only one server instance with this name may exist, and one client can be served.
        /// </summary>
        private NamedPipeServerStream _pipe;
        /// <summary>
        /// CreatePipe overwrites this default, and the pipe actually created is this name with "2"
        /// appended.
        /// </summary>
        internal string sPipeName { get; set; } = "{4EEAB023-F89C-4EA8-9DF7-10885937CBCF}";
        private bool bCanWrite = false;

        /// <summary>
        /// Shared between callers, which add items, and the single writer thread, which takes them.
        /// It is unbounded, and items queued before the client connects wait here until the writer
        /// starts.
        /// </summary>
        private BlockingCollection<PipeProtocol> m_vSendDatas = new BlockingCollection<PipeProtocol>();

        internal void CreatePipe(string sName)
        {
            try
            {
                sPipeName = sName;
                // Arguments in order: the name plus "2" (so "abc" opens "abc2"), both directions,
                // at most one instance, byte stream mode, asynchronous I/O, and in and out buffer
                // sizes of 1. If construction throws, the catch below swallows it and no listener
                // starts.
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

        private void StartWritePipeRunner()
        {
            // The loop never ends; the thread stops only when the process exits, because
            // IsBackground is set.
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        PipeProtocol element = null;
                        // A timeout of -1 makes TryTake block until an item arrives.
                        if (this.m_vSendDatas.TryTake(out element, -1))
                        {
                            try
                            {
                                if (element == null)
                                {
                                    continue;
                                }

                                // An element taken while bCanWrite is false is discarded, not put
                                // back in the queue.
                                if (bCanWrite == false)
                                {
                                    continue;
                                }

                                byte[] resp = WupHelper.RespToBytes(element);
                                // Frame layout: a 4-byte length followed by the body, where the
                                // length counts the prefix too. For example, a 100-byte body gives
                                // the value 104 and a 104-byte frame. BitConverter uses the
                                // machine's byte order.
                                var totaldata = new byte[resp.Length + 4];
                                byte[] len = BitConverter.GetBytes(resp.Length + 4);
                                Array.Copy(len, 0, totaldata, 0, len.Length);
                                Array.Copy(resp, 0, totaldata, 4, resp.Length);
                                // This is a synchronous write; if it throws, the error is logged,
                                // that element is lost, and the loop moves on to the next item.
                                _pipe?.Write(totaldata, 0, totaldata.Length);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError("Send ThreadPool.QueueUserWorkItem, errormsg: " + ex.Message + " ");
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Blocks a thread-pool thread until the one client connects. The order matters: bCanWrite
        /// is set before the writer starts, so the writer never skips queued items on that check. A
        /// failed wait leaves no writer running.
        /// </summary>
        private void StartPipeListon()
        {
            Task.Run(() =>
            {
                try
                {
                    _pipe.WaitForConnection();
                    bCanWrite = true;
                    StartWritePipeRunner();
                }
                catch (Exception)
                {
                }
            });
        }
        /// <summary>
        /// Picks an inner uri from the exact runtime type: WindowNotice 1, StreamInfo 2, StopNotice
        /// 3, PauseNotice 4, VolumeNotice 5, ExperimentInfo 17. The notice is serialized into
        /// vData. A null obj throws at GetType, the exception is caught, and nothing is sent.
        /// </summary>
        internal void SendToCPlusProtocal(object obj)
        {
            try
            {
                var type = obj.GetType();
                ProcessToClient resp = new ProcessToClient();
                // This compares exact types, so a subclass of a listed notice matches none of the
                // branches.
                if (type == typeof(WindowNotice))
                {
                    var stream = obj as WindowNotice;                    
                    if (stream == null)
                    {
                        return;
                    }
                    resp.iUri = 1;
                    resp.vData = WupHelper.RespToBytes(stream).ToList();
                }
                else if (type == typeof(StreamInfo))
                {
                    var info = obj as StreamInfo;
                    if (info == null)
                    {
                        return;
                    }
                    resp.iUri = 2;
                    resp.vData = WupHelper.RespToBytes(info).ToList();
                }
                else if (type == typeof(StopNotice))
                {
                    var tNotice = obj as StopNotice;
                    if (tNotice == null)
                    {
                        return;
                    }
                    resp.iUri = 3;
                    resp.vData = WupHelper.RespToBytes(tNotice).ToList();
                }
                else if (type == typeof(PauseNotice))
                {
                    var tNotice = obj as PauseNotice;
                    if (tNotice == null)
                    {
                        return;
                    }
                    resp.iUri = 4;
                    resp.vData = WupHelper.RespToBytes(tNotice).ToList();
                }
                else if (type == typeof(VolumeNotice))
                {
                    var tNotice = obj as VolumeNotice;
                    if (tNotice == null)
                    {
                        return;
                    }
                    resp.iUri = 5;
                    resp.vData = WupHelper.RespToBytes(tNotice).ToList();
                }
                else if (type == typeof(ExperimentInfo))
                {
                    var tNotice = obj as ExperimentInfo;
                    if (tNotice == null)
                    {
                        return;
                    }
                    resp.iUri = 17;
                    resp.vData = WupHelper.RespToBytes(tNotice).ToList();
                }

                // An object of any other type still reaches this call, with iUri and vData left
                // unset here.
                this.SendToPipeProtocal(resp);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Picks an outer uri from the exact type: ProcessToClient 0, TafRsp 3, TafPush 4. The
        /// object is serialized, Base64 encoded, and stored as ASCII bytes, so 3 serialized bytes
        /// become 4 Base64 characters and 4 bytes of vData.
        /// </summary>
        internal void SendToPipeProtocal(object obj)
        {
            try
            {
                var type = obj.GetType();
                PipeProtocol resp = new PipeProtocol();
                var respStr = "";
                if (type == typeof(ProcessToClient))
                {
                    var t = obj as ProcessToClient;
                    if (t != null)
                    {
                        resp.iUri = 0;
                        respStr = System.Convert.ToBase64String(WupHelper.RespToBytes(t));
                    }
                }
                else if (type == typeof(TafRsp))
                {
                    var t = obj as TafRsp;
                    if (t != null)
                    {
                        resp.iUri = 3;
                        respStr = System.Convert.ToBase64String(WupHelper.RespToBytes(t));
                    }
                }
                else if (type == typeof(TafPush))
                {
                    var t = obj as TafPush;
                    if (t != null)
                    {
                        resp.iUri = 4;
                        respStr = System.Convert.ToBase64String(WupHelper.RespToBytes(t));
                    }
                }
                // Any other type leaves respStr empty, so nothing is queued.
                if (respStr.Length > 0)
                {
                    resp.vData = Encoding.ASCII.GetBytes(respStr).ToList();

                    // Add returns at once because the collection is unbounded; BlockingCollection
                    // lets callers add on their own threads while the writer thread takes.
                    this.m_vSendDatas.Add(resp);                    
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
