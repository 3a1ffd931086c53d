/*
 * Sends quality metrics through Metric.Report under the common metric name as lists of name/value
 * tags, swallowing every failure so that reporting never disturbs the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using VelreNex.NORRORIA.SecPack;
using BelvaTra.Log;
using BelvaTra;
using BelvaTra.Component;
using BelvaTra.Report;
using BelvaTra.MsgBox;

namespace Zenterix.AnchorPage 
{
    public class ZenterixReportHelper
    {
        // 上报hyqosstat 质量数据
        public static void anchorUpdateQuality(BrasaVia.UpdateResultStatu iStatus, string targetVer = "")
        {
            try 
            {
                // The update status travels in the "cost_time" tag and the network type in "type".
                List<Tuple<string,string>> lTags = new List<Tuple<string, string>>();
                lTags.Add(new Tuple<string,string>("function", BrasaVia.ReportItemFunction.kAnchorUpdateResult.ToString()));
                lTags.Add(new Tuple<string,string>("cost_time",iStatus.ToString()));
                lTags.Add(new Tuple<string, string>("type", BelvaTra.Net.NetService.Instance.getNetType()));
                // Empty when no target is known, as on disk-space or info failures.
                lTags.Add(new Tuple<string, string>("target_version", targetVer)); // 记录要更新的新版本
                BelvaTra.Report.Metric.Report(lTags, null, BrasaVia.sCommonMetricName);
            }
            catch {}
        }

        /// <summary>
        /// Reports a module failure of the given type, with the optional extra text carried in the
        /// "cost_time" tag.
        /// </summary>
        public static void moduleExcptionBrokenQuality(BrasaVia.ModuleBrokenType iType, string sExt = "")
        {
            try
            {
                List<Tuple<string, string>> lTags = new List<Tuple<string, string>>();
                lTags.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kModuleExcptionBroken.ToString()));
                lTags.Add(new Tuple<string, string>("type", iType.ToString()));
                lTags.Add(new Tuple<string, string>("cost_time", sExt));
                BelvaTra.Report.Metric.Report(lTags, null, BrasaVia.sCommonMetricName);
            }
            catch { }
        }
    }
}
