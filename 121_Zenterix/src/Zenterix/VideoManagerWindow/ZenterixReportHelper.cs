/*
 * Sends quality metrics. It reports upload steps and module breakage, and measures the load time
 * of mobile VOD playback. Load timing is stateful: a first call creates a context key and records
 * a start time, a middle call may record an intermediate time, and a first-frame call reports the
 * elapsed times and discards the entry. All access to the timing table goes through one lock.
 */
using System;
using System.Runtime.InteropServices;
using QuaneRex;
using BelvaTra;
using BelvaTra.Report;
using System.Collections.Generic;

namespace Zenterix.VideoManagerWindow
{
    public class ZenterixReportHelper
    {
        /// <summary>
        /// timeGetTime returns milliseconds since system start as a 32-bit unsigned value. It is
        /// used for the load-time differences below.
        /// </summary>
        [DllImport("Winmm.dll")]
        private static extern uint timeGetTime();

        static object lck = new object();
        /// <summary>
        /// The table is keyed by context string. Item1 is the vid, Item2 the url, Item3 fromlist,
        /// Item4 the start time, and Item5 the intermediate time, which stays -1 until a middle
        /// call sets it.
        /// </summary>
        private static Dictionary<string, Tuple<long, string, string, long, long>> vVodLoadReportData = new Dictionary<string, Tuple<long, string, string, long, long>>();
        public static readonly string sPreFixMobileVod = "mobile_vod";

        /// <summary>
        /// The value -1 for the codes and "" for the messages mean "omit this label". The uid, OS
        /// version, app version, device and platform labels are always added, and the report
        /// carries labels only, with no numeric values.
        /// </summary>
        public static void videoUploadIndicator(int success, BrasaVia.VideoUploadStep step, int serverCode = -1, string serverMsg = "", int code = -1, string msg = "", string sMetricName = "v_zenterix_pc_upload_indicator")
        {
            try
            {
                List<Tuple<string, string> > labels = new List<Tuple<string, string> >();
                labels.Add(new Tuple<string, string>("upload_step", step.ToString()));
                labels.Add(new Tuple<string, string>("success", success.ToString()));
                if (code != -1)
                {
                    labels.Add(new Tuple<string, string>("code", code.ToString()));
                }
                if(msg != "")
                {
                    labels.Add(new Tuple<string, string>("msg", msg));
                }
                if (serverCode != -1)
                {
                    labels.Add(new Tuple<string, string>("sever_code", serverCode.ToString()));
                }
                if(serverMsg != "")
                {
                    labels.Add(new Tuple<string, string>("sever_msg", serverMsg));
                }
                labels.Add(new Tuple<string, string>("uid", FXService.Instance.UserId(false).lUid.ToString()));
                labels.Add(new Tuple<string, string>("system_version", BelvaTra.Management.Utils.GetOsVersion()));
                labels.Add(new Tuple<string, string>("app_version", FXService.Instance.ExeVersion));
                labels.Add(new Tuple<string, string>("device", BelvaTra.Management.Utils.GetDeviceName()));
                labels.Add(new Tuple<string, string>("platform", "pc_kiwi"));


                Metric.Report(labels, null, sMetricName);
            }
            catch
            {
            }
        }

        public static void moduleExcptionBrokenQuality(BrasaVia.ModuleBrokenType iType, string sExt = "")
        {
            try
            {
                // Whatever is passed in sExt is reported under the "cost_time" label.
                Metric.Report(
                    new List<Tuple<string, string>>() {
                        new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kModuleExcptionBroken.ToString()),
                        new Tuple<string, string>("type", iType.ToString()),
                        new Tuple<string, string>("cost_time", sExt)
                    }, null, BrasaVia.sCommonMetricName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The caller must keep the returned context string and pass it back on later calls. On an
        /// exception the method returns "", which the next call treats as a fresh start.
        /// </summary>
        public static string MobileVodVideoLoadTimeQuality(long lVid, string sUrl, string fromlist, string sContext, bool firstFrameGotten = false, string sMetricName = "vod.tx_vod_load_time")
        {
            try
            {
                lock (lck)
                {
                    long verLongTimeGetTime = timeGetTime();
                    // An empty context always starts a new measurement, even when firstFrameGotten
                    // is true. The new key is "mobile_vod_" plus a new GUID, so Add does not meet
                    // an existing key.
                    if (string.IsNullOrEmpty(sContext))
                    {
                        sContext = sPreFixMobileVod + "_" + Guid.NewGuid().ToString();
                        vVodLoadReportData.Add(sContext, Tuple.Create(lVid, sUrl, fromlist, verLongTimeGetTime, -1L));
                    }
                    else if (!string.IsNullOrEmpty(sContext) && !firstFrameGotten)
                    {
                        // A middle call with an unknown context is ignored. A repeated middle call
                        // overwrites the earlier intermediate time.
                        if (vVodLoadReportData.ContainsKey(sContext))
                        {
                            var vData = vVodLoadReportData[sContext];
                            vVodLoadReportData[sContext] = Tuple.Create(vData.Item1, vData.Item2, vData.Item3, vData.Item4, verLongTimeGetTime);
                        }
                    }
                    else if (firstFrameGotten && vVodLoadReportData.ContainsKey(sContext))
                    {
                        var vData = vVodLoadReportData[sContext];
                        if (vData != null)
                        {
                            var startTime = vData.Item4;
                            var labels = new List<Tuple<string, string>>
                                                {
                                                    new Tuple<string, string>("vid", vData.Item1.ToString()),
                                                    new Tuple<string, string>("url", vData.Item2),
                                                    new Tuple<string, string>("fromlist", vData.Item3),
                                                    new Tuple<string, string>("scene", "videoManager")
                                                };
                            // Example: with start 1000, intermediate 1300 and first frame at 1800,
                            // "from" is "300" and the value is 800. If no middle call happened,
                            // Item5 stays -1 and the "from" label is left out.
                            if (vData.Item5 > 0)
                            {
                                labels.Add(new Tuple<string, string>("from","" + (vData.Item5 - startTime)));
                            }
                            var metric = new List<Tuple<string, double>>()
											{
												new Tuple<string, double>("value", verLongTimeGetTime - startTime),
											};

                            Metric.Report(
                                 labels
                                , metric
                                , sMetricName
                            );
                        }
                        
                        // The entry is removed once the first frame arrives, so a second
                        // first-frame call with the same context reports nothing.
                        vVodLoadReportData.Remove(sContext);
                    }
                }
                // If the context is non-empty but unknown when the first frame arrives, nothing is
                // reported and the context is returned unchanged.
                return sContext;
            }
            catch
            {
            }
            return "";
        }
    }
}
