/*
 * Sends quality and timing metrics for live-room info requests, module failures and the on-demand
 * video load. Each report builds a list of name/value dimension tuples and passes it to
 * Metric.Report, swallowing any exception so reporting never disturbs the caller. The on-demand
 * load timing is a multi-call flow: a first call opens a context and returns its key, later calls
 * with that key add an intermediate timestamp or finish and report. Contexts live in a static
 * dictionary guarded by a lock.
 */
using BelvaTra.Report;
using BelvaTra.Login;
using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Net;
using System.Runtime.InteropServices;


namespace Zenterix.VideoPlayer
{
    public class ZenterixReportHelper
    {
		#region 获取系统时间

		/// <summary>
		/// timeGetTime returns the milliseconds elapsed since Windows started as a uint; callers
		/// widen it to long before taking differences.
		/// </summary>
		[DllImport("Winmm.dll", EntryPoint = "timeGetTime")]
		static extern uint timeGetTime();	//获取系统时间 
		#endregion
		/// <summary>
		/// 获取主播房间信息成功率质量监控
		/// 1:cdn返回房间信息200 OK
		/// 2:cdn返回房间信息200 OK, 但码率为空
		/// 3:cdn返回200 OK,但返回内容非法
		/// -1:cdn返回其他http code
		/// -2:指数退避重试三次后成功
		/// -3:指数退避重试三次后依旧失败
		/// -4:特异状态码302
		/// -5:特异状态码550
		/// -6:特异状态码551
		/// -7:特异状态码552
		/// -8:特异状态码1116
		/// </summary>
		/// <param name="iStatus"></param>
		public static void getLivingInfoQuality(BrasaVia.SendDataState iStatus, string sStep)
        {
			try
			{
				List<Tuple<string, string>> vReportName = new List<Tuple<string, string>>();
				vReportName.Add(new Tuple<string, string>("step", sStep));
				vReportName.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGetLivingInfoResult.ToString()));
				// The status enum is reported under the cost_time dimension, not a real duration.
				vReportName.Add(new Tuple<string, string>("cost_time", iStatus.ToString()));//本身返回值为int值
				vReportName.Add(new Tuple<string, string>("type", NetService.Instance.getNetType()));	//获取网络类型
				Metric.Report(vReportName, null, BrasaVia.sCommonMetricName);
			}
			catch
            { }
				}
		

		/// <summary>
		/// 获取房间信息耗时打点
		/// </summary>
		/// <param name="iStatus"></param>
		public static void getLivingInfotConstTimeQuality(BrasaVia.SendDataState iStatus,string sStep,string cost_time)
		{
			try
			{
				List<Tuple<string, string>> vReportName = new List<Tuple<string, string>>();
				vReportName.Add(new Tuple<string, string>("step", iStatus.ToString()));
				vReportName.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGetLivingInfoTime.ToString()));
				// Commas and spaces are stripped before reporting, so "1, 234 ms" becomes
				// "1234ms".
				cost_time = cost_time.Replace(",", "");//metric中不支持？转义
				cost_time = cost_time.Replace(" ", "");//metric中不支持？转义
				vReportName.Add(new Tuple<string, string>("cost_time", cost_time));
				vReportName.Add(new Tuple<string, string>("type", NetService.Instance.getNetType()));//获取网络类型
				Metric.Report(vReportName, null, BrasaVia.sCommonMetricName);
			}
			catch
            {}	
		}
		/// <summary>
		/// 特异模块解析code, 用于监控robin 各功能模块请求的成功率, 监促心跳
		/// </summary>
		/// <param name="iType"></param>
		public static void  moduleExcptionBrokenQuality(BrasaVia.ModuleBrokenType iType,string sExt = "")
        {
			try
			{
				List<Tuple<string, string>> vReportName = new List<Tuple<string, string>>();
				vReportName.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kModuleExcptionBroken.ToString()));
				vReportName.Add(new Tuple<string, string>("type", iType.ToString()));
				// The optional extra text rides in the cost_time dimension and defaults to "".
				vReportName.Add(new Tuple<string, string>("cost_time", sExt));
				Metric.Report(vReportName, null, BrasaVia.sCommonMetricName);
			}
			catch
            {}	
				}





		#region 手机端点播质量报表
		/// <summary>
		/// Prefix for context keys created by MobileVodVideoLoadTimeQuality.
		/// </summary>
		public static readonly string sPreFixMobileVod = "mobile_vod";

		/// <summary>
		/// Guards the dictionary below. Keys are context strings; each tuple holds the vid, url,
		/// fromlist, start time and an intermediate mark, with -1 meaning no mark yet.
		/// </summary>
		static object lck = new object();
		//vid -->> url, fromlist, startime, endtime
		static Dictionary<string, Tuple<long, string, string, long, long>> vVodLoadReportData = new Dictionary<string, Tuple<long, string, string, long, long>>();
		/// <summary>
		/// 手机端点播播放渲染时间质量统计
		/// </summary>
		/// <param name="lVid">视频video id</param>
		/// <param name="from">来源</param>
		/// <param name="fromlist">列表</param>
		public static string MobileVodVideoLoadTimeQuality(long lVid, string sUrl, string fromlist, string sContext, bool firstFrameGotten = false,
			string sMetricName = "vod.tx_vod_load_time")
		{
			try
			{
				lock (lck)
				{
					long lCurSysTime = timeGetTime();
					// An empty context always takes this branch, even when firstFrameGotten is
					// true, and opens a new "mobile_vod_<guid>" entry whose key is returned for
					// later calls.
					if (string.IsNullOrEmpty(sContext))
					{
						sContext = sPreFixMobileVod + "_" + Guid.NewGuid().ToString();
						vVodLoadReportData.Add(sContext, new Tuple<long, string, string, long, long>(lVid, sUrl,
							fromlist, lCurSysTime, -1));
					}
					else if (!string.IsNullOrEmpty(sContext) && !firstFrameGotten)
					{
						// Records the intermediate mark time for a known context; an unknown
						// context is ignored.
						if (vVodLoadReportData.ContainsKey(sContext))
						{
							var val = vVodLoadReportData[sContext];
							vVodLoadReportData[sContext] = new Tuple<long, string, string, long, long>(val.Item1, val.Item2,
								val.Item3, val.Item4, lCurSysTime);
						}
					}
					else if(firstFrameGotten && vVodLoadReportData.ContainsKey(sContext))
					{
						//end
						var val = vVodLoadReportData[sContext];
						if (val != null)
						{
							long lStartTime = val.Item4;
							List<Tuple<string, string>> vReportName = new List<Tuple<string, string>>();
							List<Tuple<string, double>> vReportValue = new List<Tuple<string, double>>();
							vReportName.Add(new Tuple<string, string>("vid", val.Item1.ToString()));
							vReportName.Add(new Tuple<string, string>("url", val.Item2));
							vReportName.Add(new Tuple<string, string>("fromlist", val.Item3));
							vReportName.Add(new Tuple<string, string>("scene", "roomReplay"));
							if (val.Item5 > 0)
							{
								// The "from" dimension is the time from start to the mark and is
								// added only when a mark exists; with start 1000, mark 1300 and
								// first frame 1800 it reports "300" and a value of 800.
								vReportName.Add(new Tuple<string, string>("from", (val.Item5 - lStartTime).ToString()));
							}
							vReportValue.Add(new Tuple<string, double>("value", lCurSysTime - lStartTime));
							Metric.Report(vReportName, vReportValue, sMetricName);
						}
						// The entry is removed once reported, so a second first-frame call with
						// the same context reports nothing.
						vVodLoadReportData.Remove(sContext);
					}
				}

				return sContext;
			}
			catch
			{
			}
			// Returned only when an exception was swallowed.
			return "";
		}

		#endregion
}
}
