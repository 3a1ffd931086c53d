/*
 * Keeps the experiment key/value sets for the current user: an audience set fetched through
 * NetImpl's dynamic-config request, a presenter set pushed in by callers, and a merged view of the
 * two. Two things trigger the audience request: a timer that fires once, five seconds after
 * construction, and every login-state change. The request's callback, OnAudienceExpInfoArrived,
 * stores the result only when it differs from the set already held. Each stored update rebuilds
 * MergeExpInfo and its flattened string, then fires the change actions so subscribers can re-read
 * the public fields. Nearly every method catches and discards its own exceptions, so failures show
 * up only as missing updates.
 */
using System;
using System.Collections.Generic;


namespace Zenterix.MessageBus
{

    public class ExperimentInfo
    {

        /// <summary>
        /// Raised only when the audience set actually changes, after the merged set has already
        /// been rebuilt.
        /// </summary>
        public System.Action ActAudienceExperimentInfoChagnge { get; set; }
        /// <summary>
        /// Raised after any change to the merged set, and also right after a login-state change has
        /// cleared every set.
        /// </summary>
        public System.Action ActTotalExperimentInfoChagnge { get; set; }
        /// <summary>
        /// Replaced as a whole by OnAudienceExpInfoArrived when new data differs, so a reference
        /// taken earlier keeps the old content.
        /// </summary>
        public Dictionary<string,string> AudienceExpInfo = new Dictionary<string, string>();// exp infos
        /// <summary>
        /// Flattened form of AudienceExpInfo, e.g. "a.1,b.2"; empty while the set is empty.
        /// </summary>
        public string sAudienceExpInfoString = "";

        /// <summary>
        /// Set only by OnPresenterExpInfoArrived; on a key clash the audience value wins when
        /// merging.
        /// </summary>
        public Dictionary<string, string> PresenterExpInfo = new Dictionary<string, string>();// exp infos

        public Dictionary<string, string> MergeExpInfo = new Dictionary<string, string>();// merge from AudienceExpInfo and PresenterExpInfo
        /// <summary>
        /// Flattened form of MergeExpInfo, always rebuilt right after it.
        /// </summary>
        public string sMergeExpInfoString = "";

        /// <summary>
        /// Returns the instance created when the type is first used; the constructor is public, so
        /// other instances with their own timers and login handlers can also exist.
        /// </summary>
        public static ExperimentInfo Instance()
        {
            return _instance;
        }
        private static ExperimentInfo _instance=new ExperimentInfo();
        /// <summary>
        /// Acts as a one-shot delay: its handler stops it before requesting, so the first request
        /// waits 5000 ms after construction.
        /// </summary>
        private System.Timers.Timer delayReqAudienceExpInfoTimer;
        /// <summary>
        /// Starts the delayed first request and subscribes to login-state changes from the center
        /// info.
        /// </summary>
        public ExperimentInfo()
        {
            try
            {
                delayReqAudienceExpInfoTimer = new System.Timers.Timer();
                delayReqAudienceExpInfoTimer.Interval = 5000;
                delayReqAudienceExpInfoTimer.Elapsed += DelayReqAudienceExpInfoTimer_Elapsed;
                delayReqAudienceExpInfoTimer.Start();

                // On every login or logout, all sets and strings are cleared and the total-change
                // action fires before the new request goes out, so subscribers briefly see empty
                // data; a logout requests with user id 0.
                global::MsgBus.CenterInfo.Instance().ActLoginState += (lUid, bLogin) =>
                {
                    try
                    {
                        sAudienceExpInfoString = "";
                        sMergeExpInfoString = "";
                        this.AudienceExpInfo.Clear();
                        this.PresenterExpInfo.Clear();
                        this.MergeExpInfo.Clear();
                        ActTotalExperimentInfoChagnge?.Invoke();

                        if (bLogin)
                        {
                            ReqAudienceExperimentInfo(lUid);
                        }
                        else
                        {
                            ReqAudienceExperimentInfo(0);
                        }
                    }
                    catch
                    {

                    }
                };
            }
            catch
            {

            }
        }

        /// <summary>
        /// Stops the timer first because System.Timers.Timer repeats by default; the request uses
        /// whatever user id the center info reports at that moment.
        /// </summary>
        private void DelayReqAudienceExpInfoTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                delayReqAudienceExpInfoTimer.Stop();
                ReqAudienceExperimentInfo(global::MsgBus.CenterInfo.Instance().UserId(false).lUid);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds the dynamic-config request with the device id (added only when non-empty) and a
        /// fixed client type, and routes the reply to OnAudienceExpInfoArrived.
        /// NetImpl.GetDynamicConfig only hands it to DynamicCfgAction, so nothing is sent while
        /// that action is unset.
        /// </summary>
        void ReqAudienceExperimentInfo(long lUid)
        {
            try
            {
                // request  audience exp info
                CmdNet.ReqDynamicConfig cfg = new CmdNet.ReqDynamicConfig();
                cfg.experimentCallBack = OnAudienceExpInfoArrived;
                cfg.condition = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(AppInfo.Instance().sDeviceId))
                {
                    cfg.condition.Add("mid", AppInfo.Instance().sDeviceId);
                }
                cfg.condition.Add("pctype", "pc_exe");

                // For user id 0 the send runs on a thread-pool thread after a 200 ms pause, so the
                // login handler is not blocked; for a real user id it runs on the calling thread.
                if (lUid == 0)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
                    {

                        try
                        {

                            System.Threading.Thread.Sleep(200);
                            NetImpl.Impl.GetDynamicConfig(cfg);
                        }
                        catch
                        {

                        }
                    });
                }
                else
                {
                    NetImpl.Impl.GetDynamicConfig(cfg);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// A null reply is ignored. Every non-null reply is logged with the old and new flattened
        /// strings, whether or not it changed anything.
        /// </summary>
        public void OnAudienceExpInfoArrived(Dictionary<string, string> newExp)
        {
            try
            {
                if (newExp == null)
                {
                    return;
                }

                string oldexpstr = GetExperimentInfoString(AudienceExpInfo);
                string expstr = GetExperimentInfoString(newExp);

                // Equal content leaves every field untouched and fires nothing. With old {a:1}, a
                // new {a:1} gives false, while a new {a:2} gives true.
                var bChanged = IsExpInfoChanged(this.AudienceExpInfo, newExp);
                var strLog2 = string.Format("exp is changed:{0}, old exp={1}, new exp={2}", bChanged, oldexpstr, expstr);
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(strLog2));

                if (!bChanged)
                {
                    return;
                }

                // The caller's dictionary is stored by reference, not copied.
                this.AudienceExpInfo = newExp;
                sAudienceExpInfoString = expstr;

                // Must run after AudienceExpInfo is replaced, so the merged view picks up the new
                // values.
                MergeExpInfo = MergeExperimentInfo(this.AudienceExpInfo, this.PresenterExpInfo);
                sMergeExpInfoString = GetExperimentInfoString(MergeExpInfo);

                ActAudienceExperimentInfoChagnge?.Invoke();
                ActTotalExperimentInfoChagnge?.Invoke();

                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("merge exp={0}", sMergeExpInfoString)));

            }
            catch
            {

            }


        }

        /// <summary>
        /// Unlike the audience path there is no change check: every non-null set replaces
        /// PresenterExpInfo, rebuilds the merge, logs both strings and fires only the total-change
        /// action.
        /// </summary>
        public void OnPresenterExpInfoArrived(Dictionary<string, string> newPresenterExpInfo)
        {
            try
            {
                if (newPresenterExpInfo == null)
                {
                    return;
                }
                PresenterExpInfo = newPresenterExpInfo;
                string sPresenterExpInfoString = GetExperimentInfoString(PresenterExpInfo);
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("new presenter exp={0}", sPresenterExpInfoString)));


                MergeExpInfo = MergeExperimentInfo(this.AudienceExpInfo, this.PresenterExpInfo);
                sMergeExpInfoString = GetExperimentInfoString(MergeExpInfo);
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("merge exp={0}", sMergeExpInfoString)));

                // notify
                ActTotalExperimentInfoChagnge?.Invoke();

            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Joins the entries as "key.value" pairs separated by commas, in enumeration order, so
        /// {a:1,b:2} becomes "a.1,b.2". TrimEnd removes the trailing comma, along with any commas
        /// at the end of the last value; null or empty input yields "".
        /// </summary>
        string GetExperimentInfoString(Dictionary<string, string> expInfo)
        {
            try
            {
                if (expInfo == null || expInfo.Count==0)
                {
                    return "";
                }
                string strExpInfo = "";
                foreach (KeyValuePair<string, string> pr in expInfo)
                {
                    string strKeyVal = string.Format("{0}.{1},", pr.Key, pr.Value);
                    strExpInfo += strKeyVal;
                }
                strExpInfo = strExpInfo.TrimEnd(',');

                return strExpInfo;
            }
            catch
            {

            }
            return "";
        }



        /// <summary>
        /// Returns true when the counts differ, a new key is missing from the old set, or a value
        /// differs. Returns false when either side is null, so a null never counts as a change.
        /// Equal counts with every new key found in the old set means the key sets match, so one
        /// pass over newExp is enough.
        /// </summary>
        bool IsExpInfoChanged(Dictionary<string, string> oldExp, Dictionary<string, string> newExp)
        {
            try
            {

                if (oldExp == null || newExp == null)
                {
                    return false;
                }
                if (newExp.Count != oldExp.Count)
                {
                    return true;
                }

                foreach (KeyValuePair<string, string> pr in newExp)
                {
                    if (!oldExp.ContainsKey(pr.Key))
                    {
                        return true;
                    }
                    if (oldExp[pr.Key] != newExp[pr.Key])
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Copies every audience entry, then adds presenter entries only for keys not already
        /// present, so audience values win: audience {x:1} with presenter {x:2,y:3} gives
        /// {x:1,y:3}. With no presenter entries the audience dictionary itself is returned, so
        /// MergeExpInfo and AudienceExpInfo then share one instance. If copying throws, e.g. on a
        /// null audienceExp, the result is null.
        /// </summary>
        Dictionary<string, string> MergeExperimentInfo(Dictionary<string, string> audienceExp, Dictionary<string, string> presenterExp)
        {
            try
            {
                if(presenterExp==null || presenterExp.Count==0)
                {
                    // no presenter info
                    return audienceExp;
                }
                // merge exp
                Dictionary<string, string> expMerged = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> pr in audienceExp)
                {
                     expMerged.Add(pr.Key, pr.Value);
                }
                foreach (KeyValuePair<string, string> pr in presenterExp)
                {
                    if (!expMerged.ContainsKey(pr.Key))
                    {
                        expMerged.Add(pr.Key, pr.Value);
                    }
                }
                return expMerged;

            }
            catch
            {

            }
            return null;
        }
    }
}
