/*
 * Builds usage reports as HTTP GET query strings and sends them: one startup report when the
 * instance is created, a heartbeat every 15 seconds, and click or named events on request. A
 * single lazily created instance reads the startup arguments and fixes a base query from the
 * machine id, entry-assembly version and user id. It then registers message-bus handlers that feed
 * it. Those handlers add or remove pairs in a locked dictionary that each heartbeat appends,
 * replace the experiment string added to every report, or hand back the machine id. All reports
 * pass through HttpReport, which sends them on a thread-pool thread and discards the response and
 * any error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Timers;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using Timer = System.Timers.Timer;

namespace EldaRix
{
    internal class ReportImpl
    {
        /// <summary>
        /// The constructor overwrites this with a fuller query, so this initial value remains only
        /// if the constructor throws before that assignment.
        /// </summary>
        private readonly string _newReporthuyapc
            = "http://stats.example/d.gif?act=/event&pro=zenterix_pc&dty=live&rid=ods_action_log";

        /// <summary>
        /// Raises Elapsed every 15000 ms once Start has run; Elapsed runs on a thread-pool thread,
        /// which is why heartbeat keys are read and written under a lock.
        /// </summary>
        private Timer _beatHeartTimer;

        private static ReportImpl _impl;
        /// <summary>
        /// Pairs that only heartbeats carry; bus handlers write them and the timer thread reads
        /// them, and both sides lock on this dictionary.
        /// </summary>
        private Dictionary<string, string> _vHeartKey = new Dictionary<string, string>();
        /// <summary>
        /// Set once per instance to a new GUID followed by the current tick count; only startup and
        /// heartbeat reports send it, click and normal events do not.
        /// </summary>
        private string sSessionID;
        /// <summary>
        /// Stays empty until an ExperimentChangedNotice arrives, and while empty no oexp parameter
        /// is added to any report.
        /// </summary>
        private string ExperimentInfo = "";
        private string RealMid { get; set; } = "";

        /// <summary>
        /// The first call constructs the instance, which registers the bus handlers, starts the
        /// heartbeat and sends the startup report; later calls return that same object.
        /// </summary>
        public static ReportImpl Impl()
        {
            return _impl ?? (_impl = new ReportImpl());
        }

        private ReportImpl()
        {
            try
            {
                // Uses the "-mid" startup argument when present, otherwise the fixed default
                // below.
                if (App.startupEventArgs.ContainsKey("-mid"))
                {
                    RealMid = App.startupEventArgs["-mid"];
                }
                else
                {
                    RealMid = "00a7c34fe48eee3cdd01fb20bb601234";
                }

                // Sent as yyuid, staying "0" when no "-uid" argument was given.
                string sUid = "0";
                if (App.startupEventArgs.ContainsKey("-uid"))
                {
                    sUid = App.startupEventArgs["-uid"];
                }

                // The same version string fills both iver and uver.
                var sIver = Assembly.GetEntryAssembly().GetName().Version.ToString();

                // Bakes mid, version and yyuid into every later report; each report then appends
                // its own eid and extra parameters to this string.
                _newReporthuyapc = $"http://stats.example/d.gif?act=/event&pro=zenterix_pc&dty=live&rid=ods_action_log&mid={RealMid}&iver={sIver}&uver={sIver}&yyuid={sUid}&cha=yy&rso=huyatemplate_new&rid=ods_action_log";
                sSessionID = Guid.NewGuid().ToString() + DateTime.Now.Ticks.ToString();

                if (_beatHeartTimer == null)
                {
                    _beatHeartTimer = new Timer(15000);
                    _beatHeartTimer.Elapsed += _beatHeartTimer_Elapsed;
                }
                // Handlers are registered before Start, and any exception here or above skips
                // Start, leaving no timer running and no startup report sent.
                _initAction();
                Start();
            }
            catch
            {
                // ignored
            }
        }

        private void _initAction()
        {
            try
            {
                // A HeartBeat with bInsert true sets or overwrites its key; with bInsert false it
                // removes the key and its value is ignored.
                CommImpl.Impl.Register(typeof(HeartBeat), obj =>
                {
                    try
                    {
                        // A message of another type makes request null, so reading sKey throws and
                        // the catch below drops the message.
                        var request = obj as HeartBeat;
                        InsertHeartKey(request.sKey, request.sValue, request.bInsert);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                });

                CommImpl.Impl.Register(typeof(ClickEvent), obj =>
                {
                    try
                    {
                        var request = obj as ClickEvent;
                        ReportClickEvent(request.sEventKey, request.sEventDes);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                });

                CommImpl.Impl.Register(typeof(ReportEvent), obj =>
                {
                    try
                    {
                        var request = obj as ReportEvent;
                        NormalEvent(request.sEventKey);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                });

                // On register, sets cid to "lTid/lSid", ayyuid and game_id for heartbeats; on
                // unregister, removes those keys plus the three video keys.
                CommImpl.Impl.Register(typeof(TafRegister), obj =>
                {
                    try
                    {

                        var request = obj as TafRegister;
                        if (request != null)
                        {
                            InsertHeartKey("cid", $"{request.lTid}/{request.lSid}", request.bRegister);
                            InsertHeartKey("ayyuid", request.lPid.ToString(), request.bRegister);
                            InsertHeartKey("game_id", request.iGameId.ToString(), request.bRegister);
                            if (!request.bRegister)
                            {
                                InsertHeartKey("video_line", "", request.bRegister);
                                InsertHeartKey("video_encode", "", request.bRegister);
                                InsertHeartKey("video_definition", "", request.bRegister);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                });
                // Always inserts game_id, overwriting any value a TafRegister set earlier.
                CommImpl.Impl.Register(typeof(LiveInfoNotice), obj =>
                {
                    try
                    {

                        var request = obj as LiveInfoNotice;
                        if (request != null)
                        {
                            InsertHeartKey("game_id", request.iGameId.ToString(),true);
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                });
                // Replaces the experiment string; a notice with an empty dictionary yields "" and
                // so stops oexp from being sent.
                CommImpl.Impl.Register(typeof(ExperimentChangedNotice), obj =>
                {
                    try
                    {

                        var request = obj as ExperimentChangedNotice;
                        if (request!=null && request.info!=null)
                        {
                            ExperimentInfo = GetExperimentString(request.info);                            
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                });

                // Answers synchronously by invoking the supplied callback with RealMid; a null
                // request or null callback does nothing.
                CommImpl.Impl.Register(typeof(GetReportMid), obj =>
                {
                    try
                    {
                        var request = obj as GetReportMid;
                        request?.act?.Invoke(RealMid);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                });
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void Start()
        {
            try
            {
                if (_beatHeartTimer != null)
                {
                    _beatHeartTimer.Start();
                }

                // The startup report carries eid=startup, the session id and a 14-digit local
                // timestamp in ati.
                var sReport = _newReporthuyapc + "&eid=startup";
                sReport = sReport + "&session_id=" + sSessionID;
                sReport = sReport + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");                

                if (!string.IsNullOrEmpty(ExperimentInfo))
                {
                    sReport += "&oexp=" + ExperimentInfo;
                }
                HttpReport(sReport);
            }
            catch
            {
                // ignored
            }
        }

        private void _beatHeartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The heartbeat keys go directly after eid, e.g. with cid "1/2" and game_id "3"
                // the query gains "&eid=heartbeat&cid=1/2&game_id=3" (pair order follows the
                // dictionary's enumeration).
                var sReport = _newReporthuyapc + "&eid=heartbeat" + makeupHeartKey();
                sReport = sReport + "&session_id=" + sSessionID;
                sReport = sReport + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                if (!string.IsNullOrEmpty(ExperimentInfo))
                {
                    sReport += "&oexp=" + ExperimentInfo;
                }
                HttpReport(sReport);
            }
            catch (Exception)
            {
            }
        }

        public void ReportClickEvent(string sClickEvent, string sClickDes)
        {
            try
            {
                // Click events are prefixed with "click/", so "play" yields "&eid=click/play"; no
                // session id or timestamp is added.
                var sReport = _newReporthuyapc + "&eid=click/" + sClickEvent;
                // eid_desc is appended only for a non-null, non-empty description.
                if (sClickDes != null && sClickDes.Length != 0)
                {
                    sReport = sReport + "&eid_desc=" + sClickDes;
                }
                if (!string.IsNullOrEmpty(ExperimentInfo))
                {
                    sReport += "&oexp=" + ExperimentInfo;
                }
                HttpReport(sReport);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the key unchanged as eid, with only the base query and optional oexp, without
        /// session id or timestamp.
        /// </summary>
        public void NormalEvent(string sEventKey)
        {
            try
            {
                var sReport = _newReporthuyapc + "&eid=" + sEventKey;
                if (!string.IsNullOrEmpty(ExperimentInfo))
                {
                    sReport += "&oexp=" + ExperimentInfo;
                }
                HttpReport(sReport);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Static, so it can be called without the instance; it returns as soon as the work item is
        /// queued.
        /// </summary>
        public static void HttpReport(string sReport)
        {
            try
            {
                // sguid is added only when a login proxy exists and its MachineId is non-empty.
                if (NetImpl.Impl.loginProxy != null)
                {
                    var sguid = NetImpl.Impl.loginProxy.MachineId;
                    if (!string.IsNullOrEmpty(sguid))
                    {
                        sReport = sReport + "&sguid=" + sguid;
                    }
                }
                // The finished URL travels as the work item's state and is read back as x.
                ThreadPool.QueueUserWorkItem(x =>
                {
                    try
                    {
                        if (x != null)
                        {
                            // Issues a GET with a 10-second timeout and reads the body only to
                            // discard it; an error status makes GetResponse throw, and the catch
                            // below ignores that too.
                            var request = (HttpWebRequest) WebRequest.Create(x.ToString());
                            request.Method = "GET";
                            request.Timeout = 10000;
                            var response = (HttpWebResponse) request.GetResponse();
                            using (var sr = new StreamReader(response.GetResponseStream()))
                            {
                                sr.ReadToEnd();
                                response.Close();
                                sr.Close();
                            }
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }, sReport);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns "&amp;key=value" for each entry whose key and value are both non-empty, so an
        /// entry stored with an empty value stays in the dictionary but is never sent.
        /// </summary>
        private string makeupHeartKey()
        {
            var ret = "";

            try
            {
                lock (_vHeartKey)
                {
                    foreach (var x in _vHeartKey)
                    {
                        // A null value throws here, and the catch then returns only the pairs
                        // gathered before it.
                        if (x.Key != null && x.Key.Length > 0 && x.Value.Length > 0)
                        {
                            ret = ret + "&" + x.Key + "=" + x.Value;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// A null key makes the dictionary throw, and the catch turns that into a no-op; removing
        /// an absent key also does nothing.
        /// </summary>
        public void InsertHeartKey(string sKey, string sValue, bool bInsert)
        {
            try
            {
                lock (_vHeartKey)
                {
                    if (bInsert)
                    {
                        _vHeartKey[sKey] = sValue;
                    }
                    else
                    {
                        if (_vHeartKey.ContainsKey(sKey))
                        {
                            _vHeartKey.Remove(sKey);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Joins entries as "key.value" separated by commas, e.g. {a:1, b:2} gives "a.1,b.2"; a
        /// null or empty dictionary gives "".
        /// </summary>
        private string GetExperimentString(Dictionary<string, string> expInfo)
        {
            try
            {
                if (expInfo == null || expInfo.Count == 0)
                {
                    return "";
                }
                var str = "";
                foreach (var item in expInfo)
                {
                    var val = $"{item.Key}.{item.Value},";
                    str += val;
                }
                // TrimEnd strips every trailing comma, so a last value that itself ends in commas
                // loses them as well.
                str = str.TrimEnd(',');
                return str;
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
