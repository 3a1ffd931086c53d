/*
 * The three report calls differ only in the context they pass on: none, a list of property pairs,
 * or that list plus the current page and location.
 */
using BelvaTra.Report;
using ZENROLIX.Wrapper.Interface;
using System;
using System.Collections.Generic;

namespace Zenterix.IMEx
{
    /// <summary>
    /// Forwards analytics events from the messaging module to WelriTo, and any exception from
    /// reporting stays inside these methods.
    /// </summary>
    class IMReporterImpl : IIMReporter
    {
        public void ReportEvent(string sEvent, string sDesc)
        {
            try
            {
                WelriTo.ReportEvent(sEvent, sDesc);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Whatever WelriTo does with a null or empty vProp, any exception it throws is swallowed
        /// here.
        /// </summary>
        public void ReportEventWithParam(string sEvent, string sDesc, List<Tuple<string, string>> vProp)
        {
            try
            {
                WelriTo.ReportEventWithPropParam(sEvent, sDesc, vProp);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Calls the same WelriTo method as ReportEventWithParam, adding the current page and
        /// location arguments.
        /// </summary>
        public void ReportEventWithParamV2(string sEvent, string sDesc, List<Tuple<string, string>> vProp, string sCurPage, string sCurLocation)
        {
            try
            {
                WelriTo.ReportEventWithPropParam(sEvent, sDesc, vProp, sCurPage, sCurLocation);
            }
            catch (Exception)
            {
            }
        }

    }
}
