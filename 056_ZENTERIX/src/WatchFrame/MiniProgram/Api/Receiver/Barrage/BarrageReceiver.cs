/*
 * Turns pushed chat notices into barrage messages for one registered caller. AssembleRule builds
 * the receiver from the JSON in ApiProperty.TafReq and attaches the api and an optional throttle
 * controller. The manager then hands each received object to OnHandleReceived, which checks it
 * against the optional rule and raises EventNotifySendBarrage with the converted message.
 */
using System;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Newtonsoft.Json;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Barrage
{
    class BarrageReceiver: ControlledReceiver
    {
        public delegate void OnNotifySendBarrageDelegate(BarrageReceiver receiver, BarrageMessage message);
        public event OnNotifySendBarrageDelegate EventNotifySendBarrage;

        public BarrageRule options {get; set; }
        public string cbName { get; set; }

        [JsonIgnore]
        public ApiProperty ApiProperty { get; set; }

        /// <summary>
        /// Returns null when the JSON text is "null" or parsing throws; in the second case the
        /// exception is logged with the raw request text. options and cbName are filled from JSON
        /// fields of the same name, while the serializer skips ApiProperty, which is set from the
        /// argument instead.
        /// </summary>
        public static BarrageReceiver AssembleRule(ApiProperty apiProperty, IReceiverController controller = null)
        {
            try
            {
                var receiver = JsonConvert.DeserializeObject<BarrageReceiver>(apiProperty.TafReq);
                receiver?.SetApi(apiProperty);
                receiver?.SetController(controller);
                return receiver;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Assemble Rule Failed! rule=>{0}, exception=>{1}", apiProperty.TafReq, e), true));
                return null;
            }
        }

        private void SetApi(ApiProperty apiProperty)
        {
            ApiProperty = apiProperty;
        }

        /// <summary>
        /// Returns false only for objects that are not a MessageNotice. A notice rejected by
        /// options still returns true, so ControlledReceiver updates the controller's timer for it
        /// as well. When options is null, every notice is forwarded.
        /// </summary>
        public override bool OnHandleReceived(object received)
        {
            var notice = received as MessageNotice;
            if (notice == null) { return false; }

            if (options != null && !options.IsRuleMatched(notice)) { return true; }

            SendBarrage(notice);
            return true;
        }

        private void SendBarrage(MessageNotice notice)
        {
            var barrage = BarrageMessage.NewMessageFromNotice(notice);
            if (barrage != null)
            {
                EventNotifySendBarrage?.Invoke(this, barrage);
            }
        }
    }
}
