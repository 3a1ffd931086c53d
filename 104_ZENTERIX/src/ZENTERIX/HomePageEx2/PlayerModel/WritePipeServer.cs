/*
 * Runs a single-client named pipe server and sends length-prefixed, serialized messages to the
 * process that connects. CreatePipe opens the pipe and starts a task that waits for the client. On
 * connection that task sets bCanWrite, raises EventConnected and starts a background writer
 * thread. Callers queue messages with SendToCPlusProtocal, which wraps a notice in a
 * ProcessToClient, or with SendToPipeProtocal, which wraps a payload in a PipeProtocol. The writer
 * drains the queue in order, and messages queued before a client connects wait there until the
 * writer starts.
 */
using QuaneRex;
using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Wup;

namespace Zenterix.HomePageEx2.PlayerModel
{
    class WritePipeServer
    {

        /// <summary>
        /// CreatePipe replaces this default name.
        /// </summary>
        internal string sPipeName { get; set; } = "{4EEAB023-F89C-4EA8-9DF7-10885937CBCF}";
        private NamedPipeServerStream _pipe = null;

        //发送消息的容器
        private BlockingCollection<PipeProtocol> m_vSendDatas = new BlockingCollection<PipeProtocol>();

        private bool bCanWrite = false;

        public event EventHandler EventConnected;


        #region Public Interface
        internal void CreatePipe(string sName)
        {
            try
            {
                sPipeName = sName;

                // The real pipe name is sName plus "2", so "abc" opens "abc2". Allowing one
                // instance means only one client, and both buffer sizes are given as 1 byte.
                _pipe = new NamedPipeServerStream(sPipeName + "2", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
                if (_pipe != null)
                {
                    StartPipeListon();
                }
            }
            catch (Exception ex)
            {
            }

        }


        void StartWritePipeRunner()
        {
            var t = new Thread(() =>
            {

                while (true)
                {
                    try
                    {
                        PipeProtocol writeData = null;
                        // With an infinite timeout, TryTake blocks until an item arrives, so the
                        // thread sleeps while the queue is empty.
                        if(m_vSendDatas.TryTake(out writeData, Timeout.Infinite))   //取队列数据为发送数据，队列没数据就休眠等待
                        {
                            try
                            {
                                if (writeData == null)
                                    continue;
                                if (!bCanWrite)
                                    continue;
                                // Each frame is a 4-byte length from BitConverter, in the
                                // machine's byte order and counting itself, followed by the
                                // payload. A 100-byte payload is written as the value 104 followed
                                // by 100 bytes.
                                byte[] buf = WupHelper.RespToBytes<PipeProtocol>(writeData);
                                byte[] larry = new byte[buf.Length + 4];
                                byte[] lbuflen = BitConverter.GetBytes(buf.Length + 4);
                                Array.Copy(lbuflen, 0, larry, 0, lbuflen.Length);
                                Array.Copy(buf, 0, larry, 4, buf.Length);
                                // A failed write is logged and the loop moves on to the next
                                // message; that message is not requeued.
                                _pipe?.Write(larry, 0, larry.Length);
                                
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
            t.IsBackground = true;
            t.Start();
        }

        private void StartPipeListon()
        {
            // WaitForConnection blocks this pool thread. Once a client connects, EventConnected is
            // raised here, on that thread, with null event args, before the writer starts.
            _ = Task.Run(() =>
              {
                  try
                  {
                      _pipe.WaitForConnection();
                      bCanWrite = true;
                      EventConnected?.Invoke(this, null);
                      StartWritePipeRunner();
                  }
                  catch (Exception ex)
                  {
                  }

              });

        }

        internal void SendToCPlusProtocal(object obj)
        {
            try
            {
                // Types are matched exactly with GetType, so subclasses do not match. An unmatched
                // type still forwards a ProcessToClient with default fields, and a null obj throws
                // inside the try and is ignored.
                var type = obj.GetType();
                ProcessToClient csProto = new ProcessToClient();
                if (type == typeof(WindowNotice))
                {
                    var newObj = obj as WindowNotice;
                    if (newObj == null) return;
                    csProto.iUri = (int)eUriType.kWindowNotice;
                    csProto.vData = Wup.WupHelper.RespToBytes<WindowNotice>(newObj).ToList();
                }
                else if (type == typeof(StreamInfo))
                {
                    var newObj = obj as StreamInfo;
                    if (newObj == null) return;
                    csProto.iUri = (int)eUriType.kUriStreamInfo;
                    csProto.vData = Wup.WupHelper.RespToBytes<StreamInfo>(newObj).ToList();
                }
                else if (type == typeof(StopNotice))
                {
                    var newObj = obj as StopNotice;
                    if (newObj == null) return;
                    csProto.iUri = (int)eUriType.KUriStopNotice;
                    csProto.vData = Wup.WupHelper.RespToBytes<StopNotice>(newObj).ToList();
                }
                else if (type == typeof(PauseNotice))
                {
                    var newObj = obj as PauseNotice;
                    if (newObj == null) return;
                    csProto.iUri = (int)eUriType.kUriPauseNotice;
                    csProto.vData = Wup.WupHelper.RespToBytes<PauseNotice>(newObj).ToList();
                }
                else if (type == typeof(VolumeNotice))
                {
                    var newObj = obj as VolumeNotice;
                    if (newObj == null) return;
                    csProto.iUri = (int)eUriType.kUriVolumeNotice;
                    csProto.vData = Wup.WupHelper.RespToBytes<VolumeNotice>(newObj).ToList();
                }
                else if (type == typeof(ExperimentInfo))
                {
                    var newObj = obj as ExperimentInfo;
                    if (newObj == null) return;
                    csProto.iUri = (int)eUriType.kUriExperimentInfo;
                    csProto.vData = Wup.WupHelper.RespToBytes<ExperimentInfo>(newObj).ToList();
                }

                SendToPipeProtocal(csProto);

            }
            catch (Exception ex)
            {

            }
        }

        internal void SendToPipeProtocal(object obj)
        {

            try
            {
                var type = obj.GetType();
                PipeProtocol push = new PipeProtocol();
                string body = "";
                // Only these three types produce a body; anything else leaves it empty and nothing
                // is queued.
                if (type == typeof(ProcessToClient))
                {
                    var newObj = obj as ProcessToClient;
                    if (newObj == null) return;
                    push.iUri = (int)eUriPipeType.kClientToRender;
                    body = Convert.ToBase64String(Wup.WupHelper.RespToBytes<ProcessToClient>(newObj));
                }
                else if (type == typeof(TafRsp))
                {
                    var newObj = obj as TafRsp;
                    if (newObj == null) return;
                    push.iUri = (int)eUriPipeType.kTafRsp;
                    body = Convert.ToBase64String(Wup.WupHelper.RespToBytes<TafRsp>(newObj));
                }
                else if (type == typeof(TafPush))
                {
                    var newObj = obj as TafPush;
                    if (newObj == null) return;
                    push.iUri = (int)eUriPipeType.kTafPush;
                    body = Convert.ToBase64String(Wup.WupHelper.RespToBytes<TafPush>(newObj));
                }

                if (body.Length > 0)
                {
                    // The payload is the inner serialized bytes as Base64 text stored as ASCII
                    // bytes. The writer thread then serializes the whole PipeProtocol again before
                    // framing it.
                    push.vData = Encoding.ASCII.GetBytes(body).ToList();
                    // The collection has no capacity bound, so Add does not block and the queue
                    // grows while no client is connected.
                    m_vSendDatas.Add(push);
                }


            }
            catch (Exception ex)
            {

            }
        }
        #endregion


    }
}
