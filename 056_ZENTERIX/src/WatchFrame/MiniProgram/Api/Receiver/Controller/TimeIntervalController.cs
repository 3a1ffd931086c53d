/*
 * Throttle that holds a receiver back until more than the given interval has passed since its last
 * handled message.
 */
using System;
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Controller
{
    class TimeIntervalController : IReceiverController
    {
        private TimeSpan _timeInterval;
        /// <summary>
        /// Holds the ticks of the last UpdateState call. It starts at 0, so the first message
        /// always passes.
        /// </summary>
        private long _lastCheckTime;

        public TimeIntervalController(TimeSpan timeInterval)
        {
            _timeInterval = timeInterval;
        }

        public bool IsControlled(IReceiver receiver, object received)
        {
            return !IsTimeIntervalReached();
        }

        public void UpdateState()
        {
            _lastCheckTime = DateTime.Now.Ticks;
        }

        private bool IsTimeIntervalReached()
        {
            var elapsed = new TimeSpan(DateTime.Now.Ticks - _lastCheckTime);
            // With a 1-second interval and an update 400 ms ago, elapsed is 400 ms, which is not
            // over 1000, so the receiver stays controlled.
            return elapsed.TotalMilliseconds > _timeInterval.TotalMilliseconds;
        }
    }
}
