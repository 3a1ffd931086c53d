/*
 * Forwards subscribe state changes from CenterInfo as SubscribeSubmit topic messages, hooking
 * ActUpdateSubscribe only between StartListen and StopListen.
 */
using MsgBus;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    class SubscribeSubmit : MessageListener
    {
        private void OnHandleSubscribeSubmit(bool isSubscribe)
        {
            // The true or false value is passed on unchanged as the message content.
            PushMessage(TopicNames.SubscribeSubmit, isSubscribe);
        }
        
        public override void StartListen()
        {
            var centerInfo = CenterInfo.Instance();
            centerInfo.ActUpdateSubscribe += OnHandleSubscribeSubmit;
        }

        public override void StopListen()
        {
            var centerInfo = CenterInfo.Instance();
            centerInfo.ActUpdateSubscribe -= OnHandleSubscribeSubmit;
        }
    }
}
