/*
 * Collects metric records in a concurrent queue and sends them in batches from a background loop.
 * Report and DownloadReport each build a MetricDetail and enqueue it. Every 8 seconds RunLoop
 * calls DoReport, which drains the whole queue into one MetricDetailSet tagged with the user id.
 * DoReport then wraps the set in a Wup packet and posts it gzip-compressed over HTTP. Cancelling
 * the shared token ends the loop after one last flush. Errors are logged and swallowed at each
 * step.
 */
using ZENTERIX;
using SuperDownload.Logging;
using SuperDownload.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Wup;

namespace SuperDownload.Report
{
    class Metric
    {
        /// <summary>
        /// Static handle with a public setter; it is null until something assigns it.
        /// </summary>
        public static Metric Instance { get; set; }

        readonly CancellationTokenSource _cts;

        /// <summary>
        /// Filled by Report from any thread and drained by DoReport. ConcurrentQueue lets both run
        /// without a lock.
        /// </summary>
        readonly ConcurrentQueue<MetricDetail> _metricDetails
                   = new ConcurrentQueue<MetricDetail>();

        private Version _version = new Version(0, 0, 0, 0);

        public Metric(CancellationTokenSource cts)
        {
            try
            {
                // Must be set before StartReport, because RunLoop on the new thread reads _cts
                // right away.
                _cts = cts;
                StartReport();
                _version = Program.GetCurrentVersion();
            }
            catch (Exception ex)
            {
                Logger.TryGet(LogLevel.Error, "SuperDownload")?.Log("Metric Error: " + ex.Message);
            }
        }

        void StartReport()
        {
            // A background thread, so it does not keep the process alive when it exits.
            new Thread(RunLoop)
            {
                IsBackground = true,
                Name = "metric-thread"
            }.Start();
        }

        /// <summary>
        /// After the first await, the rest of this async void loop runs as continuations rather
        /// than on the named thread. Every exception is therefore caught inside the loop.
        /// </summary>
        async void RunLoop()
        {
            while (!_cts.IsCancellationRequested)
            {
                try
                {
                    // The token cuts the 8-second wait short on shutdown.
                    await Task.Delay(TimeSpan.FromSeconds(8), _cts.Token);
                    DoReport();
                }
                catch (OperationCanceledException)
                {
                    Logger.TryGet(LogLevel.Info, "SuperDownload")?.Log($"Metric canceled");
                    // Flushes whatever is still queued. The while condition then sees the
                    // cancelled token and the loop ends.
                    DoReport();
                }
                catch (Exception ex)
                {
                    Logger.TryGet(LogLevel.Error, "SuperDownload")?.Log(ex.Message);
                    // Logs other errors and starts the next cycle; records still in the queue go
                    // out on a later pass.
                    continue;
                }
            }
        }

        void DoReport()
        {
            try
            {
                // In dev mode the queue is never drained, so records keep piling up.
                if (Program.SIsDev)
                {
                    Logger.TryGet(LogLevel.Debug, "SuperDownload")?.Log("Dev do not execute DoReport");
                    return;
                }

                var mdset = new MetricDetailSet()
                {
                    tId = Program.UserId,
                    vMetricDetail = new List<MetricDetail>()
                };

                // Drains everything queued at this moment into one batch. Items added during the
                // drain may join it or wait for the next cycle.
                while (_metricDetails.TryDequeue(out var result))
                {
                    mdset.vMetricDetail.Add(result);
                }

                // An empty batch sends no HTTP request.
                if (mdset.vMetricDetail.Count == 0)
                {
                    return;
                }

                var pack = WupHelper.MakeupPacket(mdset, "metric", "reportDetailV2");
                // The boolean result is not used, and drained records are not put back, so a
                // failed send drops the batch.
                PacketHttpSend(pack, "http://stat.example");
            }
            catch (Exception ex)
            {
                Logger.TryGet(LogLevel.Error, "SuperDownload")?.Log("DoReport error: " + ex.Message);
            }
        }

        /// <summary>
        /// Posts the encoded packet gzip-compressed with a 5-second timeout. It returns true only
        /// when the reply decodes and its int under the empty key is zero or more. A null response
        /// stream, a Content-Length of zero or less (-1 when the header is absent), or any
        /// exception gives false.
        /// </summary>
        static bool PacketHttpSend(UniPacket pack, string uri)
        {
            var ret = false;

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(uri);

                request.Timeout = 5000;
                request.Method = "POST";
                request.Headers.Add("Content-Encoding", "gzip");

                var payLoad = pack.Encode();

                using (var stream = request.GetRequestStream())
                {
                    // The gzip stream is disposed before the request stream, so its final block is
                    // written into the body.
                    using (var gzipStream = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Compress))
                    {
                        gzipStream.Write(payLoad, 0, payLoad.Length);
                    }
                }

                using var response = (HttpWebResponse)request.GetResponse();
                using var responseStream = response.GetResponseStream();

                if (responseStream == null)
                {
                    return ret;
                }

                var length = response.ContentLength;

                if (length <= 0)
                {
                    return ret;
                }

                // Sized from Content-Length, which is at least 1 at this point.
                var bytes = new byte[length];
                int bytesRead = 0;
                int offset = 0;

                // Read may return fewer bytes than asked, so this loops until the buffer is full
                // or the stream ends. A 100-byte body arriving as 60 then 40 takes two reads, with
                // offset 60 and then 100.
                do
                {
                    bytesRead = responseStream.Read(bytes, offset, (int)length - offset);
                    offset += bytesRead;
                } while ((offset != length) && (bytesRead != 0));

                var decodePacket = new UniPacket();

                decodePacket.Decode(bytes, 0);

                // The default of -1 makes a missing value count as failure.
                if (decodePacket.Get<int>("", -1) >= 0)
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.TryGet(LogLevel.Error, "SuperDownload")?.Log("PacketHttpSend error: " + ex.Message);
            }

            return ret;
        }

        public void Report(
            string tableName,
            List<Tuple<string, string>>? dimensions,
            List<Tuple<string, float>>? fields)
        {
            try
            {
                // Ticks are local time, in 100-nanosecond units since year 1, taken when the
                // record is queued rather than when it is sent.
                var md = new MetricDetail()
                {
                    sMetricName = tableName,
                    iTS = DateTime.Now.Ticks
                };

                md.vDimension = new List<Dimension>();
                // The two fixed dimensions always come first, before the caller's.
                md.vDimension.Add(new Dimension() { sName = "exe_pro", sValue = "zenterix_pcexe" });
                md.vDimension.Add(new Dimension() { sName = "exe_ver", sValue = "6.0.0" });

                if (dimensions != null)
                {
                    foreach (var (name, value) in dimensions)
                    {
                        var dimension = new Dimension() { sName = name, sValue = value };
                        md.vDimension.Add(dimension);
                    }
                }

                if (fields != null)
                {
                    // vFiled stays unset when fields is null, which is what DownloadReport passes.
                    md.vFiled = new List<Field>();

                    foreach (var (name, value) in fields)
                    {
                        var field = new Field() { sName = name, fValue = value };
                        md.vFiled.Add(field);
                    }
                }

                _metricDetails.Enqueue(md);
            }
            catch (Exception ex)
            {
                Logger.TryGet(LogLevel.Error, "SuperDownload")?.Log(ex.Message);
            }
        }

        public void DownloadReport(
            string url,
            DownloaderType downloaderType,
            ReportResult result,
            string errorMessage = "",
            string extraInfo = "")
        {
            try
            {
                var dimensions = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("url",url),
                    new Tuple<string, string>("downloader_type",downloaderType.ToString()),
                    new Tuple<string, string>("result",result.ToString()),
                    new Tuple<string, string>("downloader_version",_version.ToString()),
                    new Tuple<string, string>("error_message",errorMessage),
                    new Tuple<string, string>("extra",extraInfo)
                };

                Report("pc.hypcexe.kiwi.superdownload.view", dimensions, null);
            }
            catch (Exception ex)
            {
                Logger.TryGet(LogLevel.Error, "SuperDownload")?.Log("DownloadReport error: " + ex.Message);
            }
        }
    }
}
