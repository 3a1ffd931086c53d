/*
 * Match rules that pair a started SDK method with the method that finishes it. IsMethod selects
 * the rule by the start method, and IsSameMethod tests the finish method. The factory builds each
 * rule type, and the strict list sets which start methods need a specific finish; methods it does
 * not cover accept any finish.
 */
using System.Collections.Generic;

namespace Zenterix.Login.Statistics
{
    #region IMatchingRule

    internal class AnythingMatchRule : IMethodMatchRule
    {
        public SdkMethod Method { get; set; }

        public bool IsMethod(SdkMethod sdkMethod)
        {
            return Method == sdkMethod;
        }

        /// <summary>
        /// The base rule accepts any finish method, so its start event is closed by the next finish
        /// of any kind.
        /// </summary>
        public virtual bool IsSameMethod(SdkMethod sdkMethod)
        {
            return true;
        }
    }

    internal class SameMatchRule : AnythingMatchRule
    {
        /// <summary>
        /// Requires the finish method to equal the start method, for example Verify closed only by
        /// Verify.
        /// </summary>
        public override bool IsSameMethod(SdkMethod sdkMethod)
        {
            return Method == sdkMethod;
        }
    }

    internal class RedirectedMatchRule : AnythingMatchRule
    {
        public SdkMethod RedirectedSdkMethod { get; set; }

        public override bool IsSameMethod(SdkMethod sdkMethod)
        {
            // Start and finish differ: a pending MobileLoginGetCode is closed only by a SendSms
            // finish.
            return RedirectedSdkMethod == sdkMethod;
        }
    }

    internal class InListMatchRule : AnythingMatchRule
    {
        public IList<SdkMethod> TargetMethods { get; set; }

        public override bool IsSameMethod(SdkMethod sdkMethod)
        {
            // TargetMethods must be set before use; a null list throws here.
            return TargetMethods.Contains(sdkMethod);
        }
    }
    #endregion

    internal class MatchRuleConfig
    {
        /// <summary>
        /// StatisticsEvent takes the first rule whose IsMethod matches, so a later rule for the
        /// same start method would never run.
        /// </summary>
        public static readonly IList<IMethodMatchRule> StrictSdkMethodMatchRules =
            new List<IMethodMatchRule>
            {
                MatchRuleFactory.OfSame(SdkMethod.SdkInitialize),

                MatchRuleFactory.OfSame(SdkMethod.Verify),

                MatchRuleFactory.OfRedirected(SdkMethod.MobileLoginGetCode, SdkMethod.SendSms),

                MatchRuleFactory.OfSame(SdkMethod.CheckMobileRegister),

                MatchRuleFactory.OfSame(SdkMethod.PicRefresh)
            };
    }

    internal class MatchRuleFactory
    {
        /// <summary>
        /// Unlike the other factory methods, this rule closes on any finish method.
        /// </summary>
        public static IMethodMatchRule OfAnything(SdkMethod sdkMethod)
        {
            return new AnythingMatchRule { Method = sdkMethod };
        }

        public static IMethodMatchRule OfSame(SdkMethod sdkMethod)
        {
            return new SameMatchRule { Method = sdkMethod };
        }

        public static IMethodMatchRule OfRedirected(SdkMethod sdkMethod, SdkMethod redirectedSdkMethod)
        {
            return new RedirectedMatchRule { Method = sdkMethod, RedirectedSdkMethod = redirectedSdkMethod };
        }

        public static IMethodMatchRule OfInList(SdkMethod sdkMethod, IList<SdkMethod> matchList)
        {
            return new InListMatchRule { Method = sdkMethod, TargetMethods = matchList };
        }
    }
}
