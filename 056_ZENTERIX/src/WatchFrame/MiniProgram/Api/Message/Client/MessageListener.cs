/*
 * Base listener that remembers the messenger given to Initialize and forwards pushed messages to
 * it; Initialize always succeeds, and PushMessage does nothing until Initialize has run.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    abstract class MessageListener: IMessageListener
    {
        private IClientMessenger _clientMessenger;
        
        public abstract void StartListen();

        public abstract void StopListen();

        public bool Initialize(IClientMessenger clientMessenger)
        {
            _clientMessenger = clientMessenger;
            return true;
        }

        protected void PushMessage(string messageName, object messageContent)
        {
            _clientMessenger?.OnPushMessage(messageName, messageContent);
        }
    }
}
