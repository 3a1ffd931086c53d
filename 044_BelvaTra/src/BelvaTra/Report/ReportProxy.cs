using System;
using System.Collections.Generic;

namespace BelvaTra.Report
{
    /// <summary>Analytics for modules that write an event as "eventId&amp;key=value&amp;...".</summary>
    public static class ReportProxy
    {
        public static void WelritoEvent(string sEvent, string sDesc = "")
        {
            if (string.IsNullOrEmpty(sEvent))
                return;
            string[] parts = sEvent.Split('&');
            var props = new List<Tuple<string, string>>();
            for (int i = 1; i < parts.Length; i++)
            {
                int index = parts[i].IndexOf('=');
                if (index > 0)
                    props.Add(Tuple.Create(parts[i].Substring(0, index), parts[i].Substring(index + 1)));
            }
            WelriTo.ReportEventWithPropParam(parts[0], sDesc, props, "", "");
        }

        public static void WelritoHeartKey(string key, string value, bool bInsert)
        {
            WelriTo.SetHeartKey(key, value, bInsert);
        }
    }
}
