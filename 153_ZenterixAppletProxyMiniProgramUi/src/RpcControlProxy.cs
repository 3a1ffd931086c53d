/*
 * Links one mini-program control to the applet service, keyed by a guid. Construction creates a
 * shared-memory channel and registers this instance with AppletService. From then on, outgoing
 * calls are serialized into an RpcControlMsg stamped with the guid, and incoming messages are
 * decoded and raised as events by message type. UnInit stops the channel and removes the
 * registration, so it belongs after all messaging.
 */
using VelreNex.Applet;
using System;
using System.Linq;
using Wup;
using Wup.Jce;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;

namespace Zenterix.AppletProxy.MiniProgram.Ui
{
    public class RpcControlProxy : System.Windows.Threading.DispatcherObject
    {
        private string _guid;
        /// <summary>
        /// The same capacity is passed to every RpcControlProxyMMF this class creates, so changing
        /// it resizes the channel for every control.
        /// </summary>
        const int _memoryMappedFileSize = 26_000_000;
        private RpcControlProxyMMF _mmfProxy;
        public RpcControlProxyMMF MMFProxy => _mmfProxy;
        /// <summary>
        /// 设置界面
        /// </summary>
        public event EventHandler<SetLayoutArgs> OnSetLayout;
        /// <summary>
        /// 设置光标
        /// </summary>
        public event EventHandler<int> OnCursorChanged;
        /// <summary>
        /// 销毁
        /// </summary>
        public event EventHandler<int> OnDestoryControl;

        public RpcControlProxy(string guid)
        {
            InitMeoryMapped(guid);
        }

        /// <summary>
        /// Calling this again replaces the guid and the channel, and registers this instance under
        /// the new guid.
        /// </summary>
        public void InitMeoryMapped(string guid)
        {
            _guid = guid;
            _mmfProxy = new RpcControlProxyMMF(_guid, _memoryMappedFileSize);
            AppletService.Instance.BindMiniProgramProxy(guid, this);
        }

        /// <summary>
        /// Relies on _guid and _mmfProxy from InitMeoryMapped. It stops the channel before removing
        /// the registration.
        /// </summary>
        public void UnInit()
        {
            _mmfProxy.Stop();
            AppletService.Instance.RemoveMiniProgramProxy(_guid);
        }

        public void SendMessage(int rpcMsgType, JceStruct jce)
        {
            // Errors from serializing or sending are only traced and logged, so callers never see
            // an exception or learn that the send failed.
            try
            {
                RpcControlMsg rpcCtrlMsg = new RpcControlMsg
                {
                    sGuid = _guid,
                    iMsgType = rpcMsgType,
                    vData = WupHelper.RespToBytes(jce).ToList()
                };

                AppletService.Instance.ToSendClient(rpcCtrlMsg, VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("SendMessage exception : " + ex.Message);
                LogHelper.LogError("Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// native调用小程序方法
        /// </summary>
        /// <param name="msg"></param>
        public void ReceiveMessage(VelreNex.Applet.RpcControlMsg msg)
        {
            // Values with no matching case reach default and are ignored.
            MsgType msgType = (MsgType)msg.iMsgType;
            switch (msgType)
            {
                case MsgType.kDestoryControl:
                    //销毁
                    DestoryControlArgs destoryControlArgs = WupHelper.ByteToResp<DestoryControlArgs>(msg.vData.ToArray());
                    // Handlers receive only the integer code. With no subscribers, the payload is
                    // decoded and then discarded.
                    OnDestoryControl?.Invoke(this, destoryControlArgs.iDestoryCode);
                    break;
                case MsgType.kSetLayout:
                    //设置界面
                    var d = WupHelper.ByteToResp<VelreNex.Applet.SetLayoutArgs>(msg.vData.ToArray());
                    OnSetLayout?.Invoke(this, d);
                    break;
                case MsgType.kCursorChanged:
                    //设置光标
                    VelreNex.Applet.CursorChangedArgs cursorChangedArgs = WupHelper.ByteToResp<VelreNex.Applet.CursorChangedArgs>(msg.vData.ToArray());
                    OnCursorChanged?.Invoke(this, cursorChangedArgs.iCursorType);
                    break;
                default:
                    break;
            }
        }
    }
}
