/*
 * Fans one network push event out to a list of listeners. The handler is attached to the network
 * push event when the first listener is added and detached when the last one is removed, so the
 * event stays hooked while the list has entries. All three methods lock the same list, so adding
 * or removing waits for any dispatch in progress.
 */
using System.Collections.Generic;
using Zenterix.MessageBus.CmdNet;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    class PushMessageManager
    {
        private readonly List<PushMessageListener> _pushMessageListeners = new List<PushMessageListener>();

        public void AddListener(PushMessageListener pushMessageListener)
        {
            lock (_pushMessageListeners)
            {
                try
                {
                    var size = _pushMessageListeners.Count;
                    // Duplicates are not checked: a listener started twice is called twice per
                    // push and needs two removals.
                    _pushMessageListeners.Add(pushMessageListener);
                    if (size == 0)
                    {
                        Zenterix.MessageBus.NetImpl.Impl.EventArgsPush += OnHandleEventPush;
                    }
                }
                catch
                {
                    /* IGNORE IT */
                }
            }
        }

        public void RemoveListener(PushMessageListener pushMessageListener)
        {
            lock (_pushMessageListeners)
            {
                try
                {
                    if (!_pushMessageListeners.Contains(pushMessageListener)) return;
                    _pushMessageListeners.Remove(pushMessageListener);
                    if (_pushMessageListeners.Count == 0)
                    {
                        Zenterix.MessageBus.NetImpl.Impl.EventArgsPush -= OnHandleEventPush;
                    }
                }
                catch
                {
                    /* IGNORE IT */
                }
            }
        }

        private void OnHandleEventPush(object sender, PushArgs e)
        {
            lock (_pushMessageListeners)
            {
                // Each listener filters by packet type itself, so every push is offered to all of
                // them.
                foreach (var pushMessageListener in _pushMessageListeners)
                {
                    pushMessageListener.OnEventPush(sender, e);
                }
            }
        }
    }
}
