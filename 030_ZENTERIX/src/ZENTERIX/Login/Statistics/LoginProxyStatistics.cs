/*
 * Tracks SDK calls in flight: StartInvoke records a pending event, and FinishInvoke removes the
 * first pending event that the match rules pair with the finishing method. A finish with no
 * matching pending event is logged as an error. Reset discards every pending event.
 */
using System.Collections.Generic;

namespace Zenterix.Login.Statistics
{
    internal class LoginProxyStatistics
    {
        private readonly IList<StatisticsEvent> _statisticsEvents = new List<StatisticsEvent>();

        public void StartInvoke(SdkMethod sdkMethod, StatisticsArgs args = null)
        {
            var statisticsEvent = new StatisticsEvent{SdkMethod = sdkMethod, Args = args};
            _statisticsEvents.Add(statisticsEvent);
            ReportEventStart(statisticsEvent);
        }

        private void ReportEventStart(StatisticsEvent statisticsEvent)
        {
        }

        private void ReportEventFinish(StatisticsEvent statisticsEvent)
        {
        }

        public void FinishInvoke(SdkMethod sdkMethod, StatisticsArgs args = null)
        {
            // A throwaway event built only so the pending events' match rules can compare against
            // the finishing method.
            var statisticsEvent = new StatisticsEvent { SdkMethod = sdkMethod, Args = args };

            foreach (var currentEvent in _statisticsEvents)
            {
                // The pending event's rules decide the match, so the start method picks which
                // finish methods are accepted.
                if (!currentEvent.IsSameEventType(statisticsEvent)) continue;
                ReportEventFinish(currentEvent);

                // The method returns right after Remove, so the foreach never advances over the
                // changed list.
                _statisticsEvents.Remove(currentEvent);
                return;
            }
            BelvaTra.Log.Logging.Impl.Error(
                $"Unmatched Event Received! event=>{statisticsEvent}", null);
        }

        public void Reset()
        {
            _statisticsEvents.Clear();
        }
    }
}
