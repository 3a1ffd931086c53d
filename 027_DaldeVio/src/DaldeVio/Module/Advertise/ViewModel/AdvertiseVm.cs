/*
 * Subscribes to a set of ad message types on the message bus and forwards each payload it receives
 * to a web helper. Init must run to build the uri-to-handler map, register those uris on its bus
 * object and install the receive callback before the bus is registered. Most types go to a shared
 * handler that sends the bytes as ad JSON on a scheduler task. The award response goes straight to
 * an award-task setter on the receiving thread.
 */
using BelvaTra.MsgBus;
using BelvaTra.Scheduler;
using PriviZa;
using PriviZa.Report;
using PriviZa.Rsp;
using PriviZa.WXGame;
using BelvaTra;
using BelroNo;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace DaldeVio.Module.Advertise.ViewModel
{
    public class AdvertiseVm : BelvaTra.UI.ViewModelBase
    {

        #region Instance
        private static readonly Lazy<AdvertiseVm> LazyVm = new Lazy<AdvertiseVm>(() => new AdvertiseVm());

        public static AdvertiseVm Instance => LazyVm.Value;

        #endregion

        public void Init()
        {
            InitMsgBus();
        }

        /// <summary>
        /// Keys are full type names, which also serve as the uris the bus is asked to deliver; the
        /// map is null until Init runs.
        /// </summary>
        private Dictionary<string, Action<string, List<byte>>> dictMsgAction;
        private void InitMsgBus()
        {
            try
            {
                // Adding a type here both subscribes to it and routes it, because the loop below
                // registers every key.
                dictMsgAction = new Dictionary<string, Action<string, List<byte>>>()
                {
                    { typeof(AdvertisePreRollMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseOfflineMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseRewardMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdAwardBatchInfo).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(ADAwardRspInfo).ToString(), OnADAwardRspInfo },
                    { typeof(AdvertiseBannerMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseXfqMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseSmallWindmillMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseRewardPreloadMsgV2).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseLivepageCardMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseBcAndHcMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseSearchMsg).ToString(), OnTeldaTixAdvMsgAction },
                };

                foreach (var item in dictMsgAction)
                {
                    msgBus.Registers.Add(item.Key);
                }

                // The receive callback is installed before the bus is handed to MsgService.
                msgBus.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(msgBus);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("InitMsgBus error: " + ex.Message);
            }
        }

        /// <summary>
        /// The field initializer runs before Init, so the registration list exists when InitMsgBus
        /// adds to it.
        /// </summary>
        private MsgBusImpl msgBus = new MsgBusImpl();
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                Action<string, List<byte>> act = null;
                // Unknown uris are ignored; a call before Init throws on the null map, and the
                // error is logged below.
                dictMsgAction.TryGetValue(uri, out act);
                if (act != null)
                {
                    act(uri, data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnInvokeBusRecv error: " + ex.Message);
            }
        }

        private void OnTeldaTixAdvMsgAction(string uri, List<byte> jce)
        {
            // Sending runs on TaskService.Current's scheduler, so the bus callback returns without
            // waiting; errors in the task are logged inside it.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    Web2.Web2Helper.Instance.SendAdvertisJson(uri, jce);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("OnTeldaTixPreRollAdvMsgAction error: " + ex.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        /// <summary>
        /// Unlike the other handlers, this one runs synchronously on the receiving thread, and any
        /// exception it throws reaches the catch in OnInvokeBusRecv.
        /// </summary>
        private void OnADAwardRspInfo(string uri, List<byte> data) => Web2.Web2Helper.Instance.SetAdAwardTask(uri, data);
    }
}
