/*
 * Sends metric reports over HTTP as encoded packets. SendAsync turns a report request into one
 * metric detail with its dimensions and fields. It then encodes that detail and posts it through
 * PacketHttpSend on a lazily created shared scheduler, discarding both the reply and any
 * exception. PacketHttpSend posts the bytes, reads the announced content length and decodes the
 * reply. It returns the reply only when its int read under the empty name is zero or more.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Wup;

using BelvaTra.Log;

namespace CP.MsgMgr.Utility
{
    public class TSDBReportReq
    {
        public string sMetricName { get; set; } = "huyapc.client.netcore.report.service";
        public ZENTERIX.UserId tId { get; set; }
        public Dictionary<string, string> tDimensionDict { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Each key becomes one field entry; dimensions carry strings and fields carry doubles.
        /// </summary>
        public Dictionary<string, double> tFieldDict { get; set; } = new Dictionary<string, double>();
    }

    public class TSDBReport
    {
        public static void SendAsync(TSDBReportReq req)
        {
            //防止大量请求无序阻塞wup服务器，加入任务队列,保持同一时间仅有一个在等待请求
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    ZENTERIX.MetricDetailSet set = new ZENTERIX.MetricDetailSet();
                    set.vMetricDetail = new List<ZENTERIX.MetricDetail>();
                    set.tId = req.tId;
                    ZENTERIX.MetricDetail md = new ZENTERIX.MetricDetail();
                    set.vMetricDetail.Add(md);
                    md.sMetricName = req.sMetricName;
                    // Ticks count 100-nanosecond units of local time since year one, not seconds
                    // since the Unix epoch.
                    md.iTS = DateTime.Now.Ticks;
                    md.vDimension = new List<ZENTERIX.Dimension>();
                    md.vFiled = new List<ZENTERIX.Field>();
                    foreach (var pair in req.tDimensionDict)
                    {
                        md.vDimension.Add(new ZENTERIX.Dimension() { sName = pair.Key, sValue = pair.Value });
                    }
                    foreach (var pair in req.tFieldDict)
                    {
                        md.vFiled.Add(new ZENTERIX.Field() { sName = pair.Key, fValue = pair.Value });
                    }
                    string url = "http://statwup.example";
                    HttpUnility.PacketHttpSend(WupHelper.MakeupPacket(set, "metric", "reportDetailV2"), url);
                }
                catch(Exception)
                {

                }
            }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, lazy.Value
               );

        }
        /// <summary>
        /// Every SendAsync call queues on this one scheduler, which is created on first use with
        /// below-normal thread priority and kept for the life of the process.
        /// </summary>
        private static readonly Lazy<BelvaTra.Dispatcher.FxTaskScheduler> lazy =
           new Lazy<BelvaTra.Dispatcher.FxTaskScheduler>(() => new BelvaTra.Dispatcher.FxTaskScheduler(1, System.Threading.ThreadPriority.BelowNormal));

    }

    /// <summary>
    /// Header collection that also keeps the cluster indicator passed to its constructor.
    /// </summary>
    public class CusteredHeaderCollection : WebHeaderCollection
    {
        public bool HostHeaderValueReplaced { get; private set; }
        public string ClusterUrl { get; private set; }

        /// <summary>
        /// commonClusterUrl can be null.
        /// </summary>
        /// <param name="commonClusterUrl">not really a url, just a indicator between special clusters.</param>
        public CusteredHeaderCollection(string commonClusterUrl)
        {
            if (string.IsNullOrEmpty("commonClusterUrl"))
                throw new ArgumentNullException("commonClusterUrl");

            ClusterUrl = commonClusterUrl;
        }
    }

    class HttpUnility
    {
        public static UniPacket PacketHttpSend(UniPacket pack, string uri)
        {
            UniPacket packet = null;
            try
            {
                var request = HttpWebRequest.Create(uri) as HttpWebRequest;
                // HttpWebRequest timeouts are in milliseconds, so this gives five seconds for the
                // request and the response.
                request.Timeout = 5000;
                request.Method = "POST";
                var data = pack.Encode();
                var requestStream = request.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                requestStream.Close();
                using (var response = request.GetResponse() as HttpWebResponse)
                using (var readStream = response.GetResponseStream())
                {
                if (readStream == null)
                {
                    Logging.Impl.Error("streamReader is null");
                    return null;
                }

                long length = response.ContentLength;
                // A reply with no declared length, where ContentLength is -1, is rejected the same
                // way as an empty one.
                if (length <= 0)
                {
                    Logging.Impl.Error("response content length is 0.");
                    return null;
                }

                var bytes = new byte[length];
                int count = 0;
                int read = 0;
                // Read may return fewer bytes than requested, so the loop continues until the
                // buffer is full or a read returns 0 at end of stream; a short body leaves the
                // rest of the buffer zeroed.
                do
                {
                    count = readStream.Read(bytes, read, (int)length - read);
                    read += count;
                }
                while (read != length && count != 0);
                var readPack = new UniPacket();
                readPack.Decode(bytes);
                // Only a reply whose int under the empty name, read with default -1, is zero or
                // more is returned; any other reply gives null.
                if (readPack.Get<int>("", -1) >= 0)
                {
                    packet = readPack;
                }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.Message);
            }
            return packet;
        }
    }
}
