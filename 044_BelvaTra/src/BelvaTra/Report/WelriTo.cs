using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Log;
using Newtonsoft.Json;

namespace BelvaTra.Report
{
    /// <summary>
    /// Analytics events. Each event is a JSON line handed to the sender set by CrossInit (the
    /// process that owns the reporting channel); heart keys are values sent with every heartbeat.
    /// </summary>
    public static partial class WelriTo
    {
        private static Action<string> _send;
        private static Action<string, string, bool> _heartKeySend;
        private static readonly Dictionary<string, string> _heartKeys = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> _experiments = new Dictionary<string, string>();
        private static long _lUid;

        public static void CrossInit(Action<string> send, Action<string, string, bool> heartKeySend)
        {
            _send = send;
            _heartKeySend = heartKeySend;
        }

        /// <summary>
        /// The main process is where the events of all processes end: no analytics endpoint is named
        /// in the code, so they go to the log, which is uploaded with it.
        /// </summary>
        public static void UsingWelriTo()
        {
            if (_send == null)
                _send = data => LogUtils.Log("WelriTo", data);
        }

        public static void SetUid(long lUid)
        {
            _lUid = lUid;
        }

        public static void ReportEvent(string eventId, string desc = "")
        {
            ReportEventWithPropParam(eventId, desc, null, "", "");
        }

        public static void ReportEventWithPropParam(string eventId, string value, List<Tuple<string, string>> propsParam, string module = "", string element = "")
        {
            var item = new Dictionary<string, object>
            {
                { "eid", eventId },
                { "eid_desc", value ?? "" },
                { "uid", _lUid },
                { "curpage", module ?? "" },
                { "curlocation", element ?? "" },
                { "time", DateTimeOffset.Now.ToUnixTimeMilliseconds() },
            };
            if (propsParam != null && propsParam.Count > 0)
                item["prop"] = propsParam.ToDictionary(p => p.Item1, p => p.Item2);
            ReportString(JsonConvert.SerializeObject(item));
        }

        public static void ReportString(string data)
        {
            try
            {
                if (_send == null)
                    LogUtils.Log("WelriTo", "no sender, dropped: " + data);
                else
                    _send(data);
            }
            catch (Exception ex)
            {
                LogUtils.Error("WelriTo", "report error: " + ex.Message);
            }
        }

        /// <summary>A report line made outside the client (a web page) goes out as it stands.</summary>
        public static void ReportExternString(string data)
        {
            ReportString(data);
        }

        public static void SetHeartKey(string key, string value, bool bInsert)
        {
            lock (_heartKeys)
            {
                if (bInsert)
                    _heartKeys[key] = value;
                else
                    _heartKeys.Remove(key);
            }
            _heartKeySend?.Invoke(key, value, bInsert);
        }

        public static void AddExperimentInfo(Dictionary<string, string> experiments)
        {
            if (experiments == null)
                return;
            lock (_experiments)
            {
                foreach (var kv in experiments)
                    _experiments[kv.Key] = kv.Value;
            }
        }

        /// <summary>"key:value" pairs joined by ";".</summary>
        public static string GetABExperimentInfo()
        {
            lock (_experiments)
            {
                return string.Join(";", _experiments.Select(kv => kv.Key + ":" + kv.Value));
            }
        }
    }
}
