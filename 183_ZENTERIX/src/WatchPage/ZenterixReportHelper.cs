/*
 * Builds lists of key/value tuples about live-room loading and viewer events, then hands them to
 * metric or event reporting. Every method wraps its work in an empty catch, so a reporting failure
 * never reaches the caller.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Report;
using System.Windows.Controls;
using Zenterix.WatchPage.ViewModel;
using BelvaTra.Net;

namespace Zenterix.WatchPage
{
    public class ZenterixReportHelper
    {
        public static void getLivingInfoQuality(BrasaVia.SendDataState iStatus, string sStep)
        {
            try
            {
                // The status value goes under the "cost_time" key, and the network type comes from
                // NetService at call time.
                Metric.Report(new List<Tuple<string, string>>() {
                    new Tuple<string, string>("step", sStep),
                    new Tuple<string, string>("function",    BrasaVia.ReportItemFunction.kGetLivingInfoResult.ToString()),
                    new Tuple<string, string>("cost_time",    iStatus.ToString()),
                    new Tuple<string, string>("type",   NetService.Instance.getNetType())},
                    null, BrasaVia.sCommonMetricName);
            }
            catch
            { }

        }

        public static void getLivingInfotConstTimeQuality(BrasaVia.SendDataState iStatus, string sStep, string cost_time)
        {
            try
            {
                var reportList = new List<Tuple<string, string>>() {
                    new Tuple<string, string>("step",    iStatus.ToString())};
                reportList.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGetLivingInfoTime.ToString()));
                // Strips separators so a value such as "1, 250" is sent as "1250"; a null
                // cost_time throws here and the empty catch drops the whole report.
                cost_time = cost_time.Replace(",", "");
                cost_time = cost_time.Replace(" ", "");
                reportList.Add(new Tuple<string, string>("cost_time", cost_time));
                reportList.Add(new Tuple<string, string>("type", NetService.Instance.getNetType()));
                Metric.Report(reportList, null, BrasaVia.sCommonMetricName);
            }
            catch
            {
            }
        }

        public static void CommonWelritoReport(string sEvent, string sDesc, string sCurPage, string sLocation, List<Tuple<string, string>> moreParams = null)
        {
            try
            {
                // The anchor, game and room ids come from the WatchVM singleton at call time and
                // always come first, ahead of any extra pairs.
                var lst = new List<Tuple<string, string>>();
                lst?.Add(new Tuple<string, string>("anchor_uid", WatchVM.Instance.lCurPid.ToString()));
                lst?.Add(new Tuple<string, string>("game_id", WatchVM.Instance.iCurGameId.ToString()));
                lst?.Add(new Tuple<string, string>("room_id", WatchVM.Instance.iCurRoomId.ToString()));
                // Extra pairs are appended in their given order with no duplicate check, so a key
                // that is already present is sent twice.
                if (moreParams != null && moreParams.Count > 0)
                {
                    foreach (var item in moreParams)
                    {
                        lst?.Add(item);
                    }
                }
                WelriTo.ReportEventWithPropParam(sEvent, sDesc, lst, sCurPage, sLocation);
            }
            catch
            {

            }
        }
    }
}
