/*
 * Sends a report event whose name has the JSON of the parameters appended after "&prop="; that
 * part is empty when serialization fails.
 */
using BelvaTra.Report;

namespace CP.MsgMgr.Utility
{
    public static class WelritoReport
    {
        public static void SendWithParams<T>(string sEvent, T param, string sDesc = "")
        {
            string jsonObj = JsonConvert.C2J<T>(param);
            ReportProxy.WelritoEvent(sEvent + "&prop=" + jsonObj, sDesc);
        }
    }
}
