using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BelvaTra.Log;
using BelvaTra.Net;
using Wup;

namespace BelvaTra.Report
{
    /// <summary>
    /// Quality metrics. Each report is a MetricDetail; a process set up by CrossInit hands it, as
    /// bytes, to the process that owns the connection, which queues it (Report(vData)). Once
    /// UsingMetric is called the queue goes out as one MetricDetailSet every few seconds.
    /// </summary>
    public static class Metric
    {
        private const int FlushSeconds = 8;
        private static readonly ConcurrentQueue<ZENTERIX.MetricDetail> _details = new ConcurrentQueue<ZENTERIX.MetricDetail>();
        private static Action<List<byte>> _crossSend;
        private static Timer _timer;

        public static void CrossInit(Action<List<byte>> send)
        {
            _crossSend = send;
        }

        public static void UsingMetric()
        {
            if (_timer == null)
                _timer = new Timer(_ => Flush(), null, TimeSpan.FromSeconds(FlushSeconds), TimeSpan.FromSeconds(FlushSeconds));
        }

        /// <summary>bImmediately sends the queue now instead of at the next flush.</summary>
        public static void Report(List<Tuple<string, string>> metricDims, List<Tuple<string, double>> metricValues, string sMetricName, bool bImmediately = false)
        {
            try
            {
                var detail = new ZENTERIX.MetricDetail
                {
                    sMetricName = sMetricName ?? "",
                    iTS = DateTimeOffset.Now.ToUnixTimeMilliseconds(),
                    vDimension = (metricDims ?? new List<Tuple<string, string>>()).Select(d => new ZENTERIX.Dimension { sName = d.Item1 ?? "", sValue = d.Item2 ?? "" }).ToList(),
                    vFiled = (metricValues ?? new List<Tuple<string, double>>()).Select(v => new ZENTERIX.Field { sName = v.Item1 ?? "", fValue = v.Item2 }).ToList(),
                };
                Report(detail);
                if (bImmediately && _crossSend == null)
                    Flush();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Metric", "report " + sMetricName + " error: " + ex.Message);
            }
        }

        /// <summary>A metric already built, such as one a web page hands over.</summary>
        public static void Report(ZENTERIX.MetricDetail detail)
        {
            if (_crossSend != null)
                _crossSend(WupHelper.RespToBytes(detail).ToList());
            else
                _details.Enqueue(detail);
        }

        /// <summary>A metric another process sent here.</summary>
        public static void Report(List<byte> vData)
        {
            var detail = new ZENTERIX.MetricDetail();
            if (vData != null && WupHelper.ReadJceStruct(detail, vData))
                _details.Enqueue(detail);
        }

        private static void Flush()
        {
            if (_timer == null)
                return;
            var set = new ZENTERIX.MetricDetailSet { tId = FXService.Instance.UserId(false), vMetricDetail = new List<ZENTERIX.MetricDetail>() };
            while (_details.TryDequeue(out var detail))
                set.vMetricDetail.Add(detail);
            if (set.vMetricDetail.Count == 0)
                return;
            NetService.Instance.Req(new TafReq { reqPack = WupHelper.MakeupPacket(set, "metric", "reportDetailV2") });
        }
    }
}
