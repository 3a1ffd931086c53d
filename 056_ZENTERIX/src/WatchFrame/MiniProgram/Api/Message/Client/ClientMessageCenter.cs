/*
 * Owns the client-side message listeners and forwards what they push to ActPushMessage as client
 * topic messages. Initialize registers the subscribe, barrage and gift listeners plus a local
 * command that adds TafData listeners later. StartListenMessages and StopListenMessages switch all
 * registered listeners on or off together.
 */
using System;
using System.Collections.Generic;
using MsgBus;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    class ClientMessageCenter : IClientMessenger
    {
        private readonly IList<IMessageListener> _clientMessages = new List<IMessageListener>();
        /// <summary>
        /// Remembers whether listening is on, so listeners added later through the local command
        /// can start right away.
        /// </summary>
        private bool hasStarted = false;
        public Action<TopicMessage> ActPushMessage { get; set; }

        public void Initialize()
        {
            AddMessageListener(new SubscribeSubmit());
            AddMessageListener(new BarrageSubmit());
            AddMessageListener(new PropertySubmit());
            LocalCommImpl.Instance().Register(LocalCommDefine.ADD_MESSAGE_LISTENER, (uri, pk) =>
            {
                try
                {
                    var listener = pk as TafData;
                    AddMessageListener(listener);
                    if(hasStarted)
                        listener.StartListen();
                }
                catch
                {
                    /* IGNORE IT */
                }
            });
        }

        private void AddMessageListener(IMessageListener messageListener)
        {
            // A listener whose Initialize fails is not kept and is never started.
            if(messageListener == null || !messageListener.Initialize(this)) return;
            _clientMessages.Add(messageListener);
        }

        public void OnPushMessage(string messageTopic, object messageContent)
        {
            // With no ActPushMessage subscriber the message is dropped.
            ActPushMessage?.Invoke(TopicMessage.OfClient(messageTopic, messageContent));
        }

        public void StartListenMessages()
        {
            hasStarted = true;
            foreach (var clientMessage in _clientMessages)
            {
                clientMessage.StartListen();
            }
        }

        public void StopListenMessages()
        {
            hasStarted = false;
            foreach (var clientMessage in _clientMessages)
            {
                clientMessage.StopListen();
            }
        }
    }
}
