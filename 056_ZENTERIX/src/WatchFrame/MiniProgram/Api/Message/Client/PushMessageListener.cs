/*
 * Base for listeners fed by network push events of one packet type. StartListen and StopListen
 * register the listener with a single PushMessageManager shared by all subclasses; each incoming
 * push is filtered by type, rate-limited by a TrafficControl, and passed to OnHandleEventPush.
 */
using Zenterix.MessageBus.CmdNet;
using Zenterix.WatchFrame.MiniProgram.Api.Util;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    abstract class PushMessageListener: MessageListener
    {
        private static readonly PushMessageManager PushMessageManager = new PushMessageManager();
        private readonly TrafficControl _trafficControl = new TrafficControl();
        private readonly int _eventUri;

        protected long TrafficInterval
        {
            get { return _trafficControl.Internal; }
            set { _trafficControl.Internal = value; }
        }

        protected PushMessageListener(ZENTERIX.SecPackType eventUri)
        {
            _eventUri = (int)eventUri;
        }

        public override void StartListen()
        {
            PushMessageManager.AddListener(this);
        }

        public override void StopListen()
        {
            PushMessageManager.RemoveListener(this);
        }

        public void OnEventPush(object sender, PushArgs args)
        {
            // A listener built with type 0 ignores every push.
            if (_eventUri == 0 || args.lUri != _eventUri) return;
            if(!_trafficControl.CanGoThrough()) return;
            try
            {
                // Only a push the subclass reports as handled updates the traffic record;
                // exceptions are swallowed so the manager's loop still reaches the remaining
                // listeners.
                if (OnHandleEventPush(args)) _trafficControl.UpdateRecord();
            }
            catch { }
        }

        protected abstract bool OnHandleEventPush(PushArgs args);
    }
}
