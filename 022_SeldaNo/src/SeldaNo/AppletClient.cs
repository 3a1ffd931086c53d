/*
 * Links this process to a host process through a named pipe and routes the advertisement messages
 * it receives. Start runs once on a pool thread: it resolves the host process by id, opens a pipe
 * named after it, and attaches the message and disconnect handlers. Every message in either
 * direction is a PrimaryProtocol envelope, where iUrl holds the packet type, vData the serialized
 * inner struct and sSecPck that struct's type name. OnServerMessage keeps only advertise-video
 * packets, and DoAdvMsg picks a BussinessProxy handler by comparing sSecPck with known type names.
 * Losing the pipe ends the whole process.
 */
using FXPipeWrapper;
using FXPipeWrapper.IO;
using SeldaNo.Advertisement.ViewModel;
using SeldaNo.Model;
using BelvaTra.Log;
using BelvaTra.UI;
using PriviZa.Config;
using PriviZa.SeldaNo;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Wup;
using Wup.Jce;

namespace SeldaNo
{
    /// <summary>
    /// BarWnd和SynoTec通信客户端
    /// </summary>
    public class AppletClient
    {
        /// <summary>
        /// Lazy with no factory builds the instance through the public parameterless constructor on
        /// the first read of Instance, and by default creates only one instance even when several
        /// threads race.
        /// </summary>
        private static readonly Lazy<AppletClient> lazyInstance = new Lazy<AppletClient>();
        public static AppletClient Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }

        /// <summary>
        /// Null until Start has created the pipe; SendToServer uses a null check, so sending before
        /// then does nothing.
        /// </summary>
        public NamedPipeClient m_clientPipe;
        private System.Diagnostics.Process mainClientProcess;//进程对象

        private object pipeLock = new object();

        private BlockingCollection<PrimaryProtocol> m_signalProtocols = new BlockingCollection<PrimaryProtocol>();
        private Dictionary<int, ElriliaReq> m_mapUdps = new Dictionary<int, ElriliaReq>();

        public string sPipeName = "";
        /// <summary>
        /// Returns at once and does all its work on a thread-pool task. Any failure, such as
        /// GetProcessById throwing because no process has that id, is only logged and leaves
        /// m_clientPipe null.
        /// </summary>
        internal void Start(long processId, string PipeName)
        {
            Task.Run(() =>
            {
                try
                {
                    mainClientProcess = System.Diagnostics.Process.GetProcessById((int)processId);

                    // Only the empty string falls back to the default base name; a null name is
                    // kept as it is.
                    if (PipeName == "")
                    {
                        PipeName = "SeldaNoService";
                    }
                    sPipeName = PipeName;

                    LogUtils.Log("SeldaNo", String.Format("准备连接管道，{0}{1}", sPipeName, processId));
                    // The pipe name is the base name followed directly by the client process id,
                    // e.g. "SeldaNoService" and 1234 give "SeldaNoService1234", so each client
                    // instance gets its own pipe.
                    m_clientPipe = new NamedPipeClient(String.Format("{0}{1}", sPipeName, processId), ".");

                    // Handlers are attached before Start, so they are already in place when the
                    // pipe begins raising events.
                    m_clientPipe.ClientMessage += OnServerMessage;
                    m_clientPipe.ClientDisconnected += ClientPipe_Disconnected;
                    m_clientPipe.Start();
                }
                catch (Exception ex)
                {
                    LogUtils.Error("SeldaNo", ex.ToString());
                }
            });
        }

        /// <summary>
        /// Serializes the struct twice: first on its own into vData, then inside the envelope.
        /// sSecPck gets the runtime type's namespace-qualified name, the same form DoAdvMsg
        /// compares with typeof(...).ToString(). Serialization errors are logged and nothing is
        /// sent.
        /// </summary>
        public void SendToServer(JceStruct jce, PrimaryPackType type)
        {
            try
            {

                PrimaryProtocol item = new PrimaryProtocol
                {
                    iUrl = (int)type,
                    vData = WupHelper.RespToBytes(jce).ToList(),
                    sSecPck = jce.GetType().ToString()
                };
                var buffer = WupHelper.RespToBytes(item);
                m_clientPipe?.PushMessage(ref buffer);
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.ToString());
            }
        }

        private void ClientPipe_Disconnected(object sender, EventArgs e)
        {
            try
            {
                LogUtils.Log("SeldaNo", String.Format("断开连接，关闭进程，ProcessName={0}, Id={1}", mainClientProcess.ProcessName, mainClientProcess.Id));
                // Exit is handed to Helper.InvokeOnUIAsync rather than called inside the pipe
                // event handler. The log line above reads mainClientProcess, which Start sets
                // before it subscribes this handler.
                Helper.InvokeOnUIAsync(() =>
                {
                    Environment.Exit(0);
                });
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.ToString());
            }
        }

        private void OnServerMessage(object sender, FXPipeWrapper.IO.DataArgs e)
        {
            try
            {
                // Messages that decode to null or carry any other packet type are dropped.
                // Exceptions from the dispatch below are also caught here, since DoAdvMsg has no
                // handler of its own.
                PrimaryProtocol primaryProtocol = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                if (primaryProtocol != null)
                {
                    if (primaryProtocol.iUrl == (int)PrimaryPackType.kSecPackTypeAdvertiseVideo)
                    {
                        DoAdvMsg(ref primaryProtocol);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.ToString());
            }
        }

        //得到运营配置广告消息并处理
        void DoAdvMsg(ref PrimaryProtocol primary)
        {
            // These three types are forwarded as the whole envelope because
            // BussinessProxy.DoOnRecvAdvtisementRsp decodes them itself and also restarts the
            // idle-exit countdown. Every other known type is decoded here first, and a name that
            // matches no branch is ignored.
            if (primary.sSecPck == typeof(TreasureBoxAdvMsg).ToString() ||
                primary.sSecPck == typeof(RewardAdvList).ToString() ||
                primary.sSecPck == typeof(SmallWindmillMsg).ToString())
            {
                //处理广告信息
                BussinessProxy.DoOnRecvAdvtisementRsp(primary);
            }
            else if (primary.sSecPck == typeof(BeginLiving).ToString())
            {
                BeginLiving msg = WupHelper.ByteToResp<BeginLiving>(primary.vData.ToArray());
                BussinessProxy.DoOnBeginLivingRsp(msg);
            }
            else if (primary.sSecPck == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
            {
                BelvaTra.Login.LoginStateChangeNotcie msg = WupHelper.ByteToResp<BelvaTra.Login.LoginStateChangeNotcie>(primary.vData.ToArray()); ;
                BussinessProxy.DoLoginStateChangeRsp(msg);
            }
            else if (primary.sSecPck == typeof(AWatchMode).ToString())
            {
                AWatchMode msg = WupHelper.ByteToResp<AWatchMode>(primary.vData.ToArray());
                BussinessProxy.DoOnAWatchModeRsp(msg);
            }
            else if (primary.sSecPck == typeof(InitializedWindow).ToString())
            {
                InitializedWindow msg = WupHelper.ByteToResp<InitializedWindow>(primary.vData.ToArray());
                BussinessProxy.DoOnRecvOwnerWinRsp(msg);

            }
            else if (primary.sSecPck == typeof(LocationChangedVideoPlayer).ToString())
            {
                LocationChangedVideoPlayer msg = WupHelper.ByteToResp<LocationChangedVideoPlayer>(primary.vData.ToArray());
                BussinessProxy.DoOnLocationChangedVideoPlayerRsp(msg);

            }
            else if (primary.sSecPck == typeof(AdvertiseSoundInfo).ToString())
            {
                AdvertiseSoundInfo msg = WupHelper.ByteToResp<AdvertiseSoundInfo>(primary.vData.ToArray());
                BussinessProxy.DoLiveVolumeChanged(msg);

            }
            else if (primary.sSecPck == typeof(SecDownloadRsp).ToString())
            {
                SecDownloadRsp msg = WupHelper.ByteToResp<SecDownloadRsp>(primary.vData.ToArray());
                BussinessProxy.DoOnRecvAdvtisementRsp(msg);
            }
            else if (primary.sSecPck == typeof(SharedLiveRoomPopupMsg.PopupHide).ToString())
            {
                SharedLiveRoomPopupMsg.PopupHide msg = WupHelper.ByteToResp<SharedLiveRoomPopupMsg.PopupHide>(primary.vData.ToArray());
                BussinessProxy.DoOnHideAdv(msg);
            }
        }
    }
}
