/*
 * A simple throttle: CanGoThrough allows an event when at least Internal milliseconds have passed
 * since the last UpdateRecord. Callers record the time themselves after acting.
 */
using System;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    /// <summary>
    /// 流量控制(节流阀)
    /// 它的实现方式有很多，比较简单是固定每次事件间隔，但这样不够灵活，现实中一般采用令牌桶来实现，即每次事件执行，我们都需要到"桶"里面去拿"令牌"，当桶里面没有"令牌"时，就触发流量节流规则。
    /// </summary>
    class TrafficControl
    {
        private long _lastTick;

        /// <summary>
        /// 事件的最小触发间隔时间
        /// </summary>
        public long Internal { get; set; }

        /// <summary>
        /// 判定是否触发一个事件的执行，true说明可以触发执行，false则是触发流量控制
        /// </summary>
        /// <returns></returns>
        public bool CanGoThrough()
        {
            var timeDuration = new TimeSpan(DateTime.Now.Ticks - _lastTick);
            // Internal is compared in milliseconds. With 500, a check 300 ms after UpdateRecord
            // fails and one 500 ms after it passes. The initial tick is 0, so the first check
            // passes.
            return timeDuration.TotalMilliseconds >= Internal;
        }

        /// <summary>
        /// 记录当前时间点
        /// </summary>
        public void UpdateRecord()
        {
            _lastTick = DateTime.Now.Ticks;
        }
    }
}
