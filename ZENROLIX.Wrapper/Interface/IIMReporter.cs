using System;
using System.Collections.Generic;

namespace ZENROLIX.Wrapper.Interface
{
    public interface IIMReporter
    {
        void ReportEvent(string sEvent, string sDesc);
        void ReportEventWithParam(string sEvent, string sDesc, List<Tuple<string, string>> vProp);
        void ReportEventWithParamV2(string sEvent, string sDesc, List<Tuple<string, string>> vProp, string sCurPage, string sCurLocation);
    }
}
