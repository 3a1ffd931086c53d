/*
 * Tests whether more than a set interval has passed on the local clock since the last recorded
 * tick. Callers check IsTimeReached and call UpdateTimeTick when they act.
 */
using System;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class IntervalCondition
    {
        private long _lastTimeTick;
        private readonly TimeSpan _timeInterval;
        public IntervalCondition(TimeSpan timeInterval)
        {
            _timeInterval = timeInterval;
        }


        public bool IsTimeReached()
        {
            var timeDuration = new TimeSpan(DateTime.Now.Ticks - _lastTimeTick);
            // The comparison is strict: with a 2 s interval, a check exactly 2 s after the update
            // fails. Before any update the last tick is 0, so the first check passes.
            return timeDuration > _timeInterval;
        }

        public void UpdateTimeTick()
        {
            _lastTimeTick = DateTime.Now.Ticks;
        }
    }
}
