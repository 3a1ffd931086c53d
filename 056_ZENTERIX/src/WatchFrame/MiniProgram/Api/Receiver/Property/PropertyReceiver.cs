/*
 * Turns pushed gift broadcast packets into property messages for one registered caller.
 * AssembleRule builds the receiver from the JSON in ApiProperty.TafReq with an optional throttle
 * controller. OnHandleReceived checks each SendItemSubBroadcastPacket against the optional rule,
 * converts it and raises EventNotifyPropertyChanged.
 */
using System;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Newtonsoft.Json;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Property
{
    class PropertyReceiver : ControlledReceiver
    {
        public delegate void OnNotifyPropertyChangedDelegate(PropertyReceiver receiver, PropertyMessage message);
        public event OnNotifyPropertyChangedDelegate EventNotifyPropertyChanged;

        public PropertyRule options { get; set; }
        public string cbName { get; set; }

        [JsonIgnore]
        public ApiProperty ApiProperty { get; set; }

        /// <summary>
        /// Returns null when the JSON text is "null" or parsing throws, and logs the request text
        /// on a throw. The serializer skips ApiProperty, which is taken from the argument instead.
        /// </summary>
        public static PropertyReceiver AssembleRule(ApiProperty apiProperty, IReceiverController controller = null)
        {
            try
            {
                var receiver = JsonConvert.DeserializeObject<PropertyReceiver>(apiProperty.TafReq);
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
        /// Returns true only after the event is raised. A packet of another type, one rejected by
        /// options, or one that PropertyMessage cannot convert leaves the controller's timer
        /// untouched.
        /// </summary>
        public override bool OnHandleReceived(object received)
        {
            var item = received as SendItemSubBroadcastPacket;
            if (item == null) { return false; }

            if (options != null && !options.IsRuleMatched(item)) { return false; }

            var message = PropertyMessage.NewMessageFromPack(item);
            if(message == null) { return false; }

            EventNotifyPropertyChanged?.Invoke(this, message);
            return true;
        }
    }
}
