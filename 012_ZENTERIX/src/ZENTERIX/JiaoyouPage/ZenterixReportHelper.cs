/*
 * Sends living-info metrics through Metric.Report as string tuples for step, function, cost_time
 * and network type, with no numeric values, and drops any exception.
 */
using BelvaTra.Net;
using BelvaTra.Report;
using System;
using System.Collections.Generic;

namespace Zenterix.JiaoyouPage
{
	public class ZenterixReportHelper
	{
		public static void getLivingInfoQuality(BrasaVia.SendDataState iStatus, string sStep)
		{
			try
			{
				// In this report, sStep fills the step field and the enum name of iStatus fills
				// the cost_time field.
				Metric.Report(new List<Tuple<string, string>>
				{
					new Tuple<string, string>("step", sStep),
					new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGetLivingInfoResult.ToString()),
					new Tuple<string, string>("cost_time", iStatus.ToString()),
					new Tuple<string, string>("type", NetService.Instance.getNetType())
				}, (List<Tuple<string, double>>)null, BrasaVia.sCommonMetricName, false);
			}
			catch (Exception)
			{
			}
		}

		public static void getLivingInfotConstTimeQuality(BrasaVia.SendDataState iStatus, string sStep, string cost_time)
		{
			try
			{
				List<Tuple<string, string>> list = new List<Tuple<string, string>>();
				list.Add(new Tuple<string, string>("step", iStatus.ToString()));
				list.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGetLivingInfoTime.ToString()));
				// Commas and spaces are removed before reporting, so "1,234 ms" becomes "1234ms".
				// A null cost_time throws here and, since the exception is caught, nothing is
				// sent.
				cost_time = cost_time.Replace(",", "");
				cost_time = cost_time.Replace(" ", "");
				list.Add(new Tuple<string, string>("cost_time", cost_time));
				list.Add(new Tuple<string, string>("type", NetService.Instance.getNetType()));
				Metric.Report(list, (List<Tuple<string, double>>)null, BrasaVia.sCommonMetricName, false);
			}
			catch (Exception)
			{
			}
		}
	}
}
