/*
 * Base push listener that subscribes to the network layer's EventArgsPush and forwards each push
 * to an overridable OnHandleEventPush while a handler is set. Subclasses decode the pushes they
 * care about and pass the result to ReceiverHandler.
 */
using System;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver
{
    class NewPushService : IReceiveService
    {
        protected IReceiverHandler ReceiverHandler { get; private set; }

        public virtual bool StartService(IReceiverHandler receiverHandler)
        {
            if (receiverHandler == null) { return false; }
            ReceiverHandler = receiverHandler;
            // Each call adds another subscription; the manager calls this only while its started
            // flag is false.
            NetImpl.Impl.EventArgsPush += this.OnEventPush;
            return true;
        }

        private void OnEventPush(object sender, PushArgs args)
        {
            try
            {
                if (ReceiverHandler == null) { return; }
                OnHandleEventPush(sender, args);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Handle Event Push Failed! uri=>{0}, exception=>{1}", args.lUri, e), true));
            }
        }

        protected virtual void OnHandleEventPush(object sender, PushArgs args)
        {
        }

        public virtual void StopService()
        {
            // The handler is cleared before unsubscribing, so the null check in OnEventPush drops
            // a push that arrives during the stop.
            ReceiverHandler = null;
            NetImpl.Impl.EventArgsPush -= OnEventPush;
        }
    }
}
