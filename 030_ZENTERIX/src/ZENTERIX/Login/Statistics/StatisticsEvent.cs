/*
 * Holds one tracked SDK call with its optional arguments and decides, through the strict match
 * rules, whether a finishing call closes it.
 */
namespace Zenterix.Login.Statistics
{
    internal class StatisticsEvent
    {
        public SdkMethod SdkMethod { get; set; }
        public StatisticsArgs Args { get; set; }
        public string MethodName
        {
            get { return $"{SdkMethod}"; }
        }

        /// <summary>
        /// Called on the pending start event with the finish event as argument; if no rule covers
        /// the start method, any finish matches, as the final true shows.
        /// </summary>
        public bool IsSameEventType(StatisticsEvent statisticsEvent)
        {
            foreach (var methodMatchRule in MatchRuleConfig.StrictSdkMethodMatchRules)
            {
                if (methodMatchRule.IsMethod(SdkMethod))
                {
                    return methodMatchRule.IsSameMethod(statisticsEvent.SdkMethod);
                }
            }
            return true;
        }

        public override string ToString()
        {
            // With null Args the parentheses are empty, for example "Verify()".
            return $"{SdkMethod}({Args})";
        }
    }
}
