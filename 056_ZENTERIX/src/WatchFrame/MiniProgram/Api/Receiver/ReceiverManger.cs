/*
 * Keeps a keyed set of receivers fed by one receive service. The service starts with the first
 * receiver and stops when the set empties. Incoming objects are queued onto a pool with a thread
 * limit of one, and each is then offered, under the same lock that guards the dictionary, to every
 * receiver whose CanHandleReceived allows it.
 */
using System.Collections.Generic;
using System.Linq;
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver
{
    class ReceiverManger : IReceiverHandler
    {
        private readonly IReceiveService _mReceiveService;
        /// <summary>
        /// True only after StartService has succeeded; a failed start leaves it false, so the next
        /// AddReceiver tries again.
        /// </summary>
        private bool _mIsServiceStarted;

        private readonly Dictionary<string, IReceiver> _mReceivers = 
            new Dictionary<string, IReceiver>();
        private readonly LimitedThreadPool _mLimitedThreadPool = new LimitedThreadPool { ThreadLimit = 1 };

        public ReceiverManger(IReceiveService mReceiveService)
        {
            _mReceiveService = mReceiveService;
        }

        /// <summary>
        /// Adding with an existing key replaces the old receiver; empty keys and null receivers are
        /// ignored.
        /// </summary>
        public void AddReceiver(string extUuid, IReceiver receiver)
        {
            if (string.IsNullOrEmpty(extUuid) || receiver == null) { return; }

            lock (_mReceivers)
            {
                if (_mReceivers.ContainsKey(extUuid))
                {
                    _mReceivers[extUuid] = receiver;
                }
                else
                {
                    _mReceivers.Add(extUuid, receiver);
                }

                StartReceive();
            }
        }

        private void StartReceive()
        {
            if (_mIsServiceStarted) { return; }
            if (_mReceiveService == null) { return; }
            _mIsServiceStarted = _mReceiveService.StartService(this);
        }

        private void StopService()
        {
            if (!_mIsServiceStarted) { return; }
            _mReceiveService.StopService();
            _mIsServiceStarted = false;
        }

        public void Clear()
        {
            lock (_mReceivers)
            {
                _mReceivers.Clear();
                StopService();
            }
        }

        public void ClearReceiver(string extUuid)
        {
            if (string.IsNullOrEmpty(extUuid)) { return; }

            lock (_mReceivers)
            {
                if (_mReceivers.ContainsKey(extUuid))
                {
                    _mReceivers.Remove(extUuid);
                }

                // Both this path and Clear stop the service once no receivers are left, which
                // removes the push subscription.
                if (_mReceivers.Count == 0)
                {
                    StopService();
                }
            }
        }

        public void OnHandleReceive(object received)
        {
            _mLimitedThreadPool.QueueTask(() => OnHandleReceiveThunk(received));
        }

        private void OnHandleReceiveThunk(object received)
        {
            lock (_mReceivers)
            {
                // Receiver callbacks run inside this lock while the dictionary is being
                // enumerated. Event handlers must therefore not add or remove receivers on this
                // manager during dispatch.
                foreach (var receiver in _mReceivers.Where(receiver => receiver.Value.CanHandleReceived(received)))
                {
                    receiver.Value.HandleReceived(received);
                }
            }
        }
    }
}
