// Stand-in for LibCurlNet (SeasideResearch.LibCurlNet), the .NET binding of the native libcurl,
// which no package serves. Only the members BelvaTra.LibCurl calls; an Easy handle does its GET
// through HttpClient and hands the body to the write and progress callbacks as libcurl would:
// the progress callback also runs about once a second while nothing arrives, and a resumed
// transfer that the server answers whole fails as libcurl's does, writing nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace SeasideResearch.LibCurlNet
{
    public enum CURLcode
    {
        CURLE_OK = 0,
        CURLE_FAILED_INIT = 2,
        CURLE_COULDNT_CONNECT = 7,
        CURLE_HTTP_RETURNED_ERROR = 22,
        CURLE_WRITE_ERROR = 23,
        CURLE_OPERATION_TIMEDOUT = 28,
        CURLE_RANGE_ERROR = 33,
        CURLE_ABORTED_BY_CALLBACK = 42,
        CURLE_BAD_FUNCTION_ARGUMENT = 43,
    }

    public enum CURLinitFlag
    {
        CURL_GLOBAL_ALL = 3,
    }

    public enum CURLipResolve
    {
        CURL_IPRESOLVE_WHATEVER = 0,
        CURL_IPRESOLVE_V4 = 1,
        CURL_IPRESOLVE_V6 = 2,
    }

    public enum CURLoption
    {
        CURLOPT_URL = 10002,
        CURLOPT_LOW_SPEED_LIMIT = 19,
        CURLOPT_LOW_SPEED_TIME = 20,
        CURLOPT_RESUME_FROM = 21,
        CURLOPT_USERAGENT = 10018,
        CURLOPT_WRITEFUNCTION = 20011,
        CURLOPT_TIMEOUT = 13,
        CURLOPT_PROGRESSFUNCTION = 20056,
        CURLOPT_PROGRESSDATA = 10057,
        CURLOPT_FOLLOWLOCATION = 52,
        CURLOPT_CONNECTTIMEOUT = 78,
        CURLOPT_NOSIGNAL = 99,
        CURLOPT_IPRESOLVE = 113,
    }

    public enum CURLINFO
    {
        CURLINFO_EFFECTIVE_URL = 0x100001,
        CURLINFO_RESPONSE_CODE = 0x200002,
        CURLINFO_CONTENT_LENGTH_DOWNLOAD = 0x30000F,
    }

    public static class Curl
    {
        public static CURLcode GlobalInit(int flags)
        {
            return CURLcode.CURLE_OK;
        }

        public static void GlobalCleanup()
        {
        }

        public static string Escape(string url, int length)
        {
            return Uri.EscapeDataString(url.Substring(0, Math.Min(length, url.Length)));
        }
    }

    public class Easy : IDisposable
    {
        public delegate int WriteFunction(byte[] buf, int size, int nmemb, object extraData);

        public delegate int ProgressFunction(object extraData, double dlTotal, double dlNow, double ulTotal, double ulNow);

        private readonly Dictionary<CURLoption, object> _options = new Dictionary<CURLoption, object>();
        private int _responseCode;
        private double _contentLength = -1;
        private string _effectiveUrl = "";

        public CURLcode SetOpt(CURLoption option, object value)
        {
            _options[option] = value;
            return CURLcode.CURLE_OK;
        }

        private T Opt<T>(CURLoption option, T fallback)
        {
            return _options.TryGetValue(option, out object value) && value is T t ? t : fallback;
        }

        public CURLcode Perform()
        {
            int timeout = Opt(CURLoption.CURLOPT_TIMEOUT, 0);
            var handler = new HttpClientHandler { AllowAutoRedirect = Opt(CURLoption.CURLOPT_FOLLOWLOCATION, 0) != 0 };
            using (var client = new HttpClient(handler))
            using (var cts = new CancellationTokenSource())
            {
                client.Timeout = timeout > 0 ? TimeSpan.FromSeconds(timeout) : Timeout.InfiniteTimeSpan;
                var request = new HttpRequestMessage(HttpMethod.Get, Opt(CURLoption.CURLOPT_URL, ""));
                string agent = Opt<string>(CURLoption.CURLOPT_USERAGENT, null);
                if (agent != null)
                    request.Headers.TryAddWithoutValidation("User-Agent", agent);
                long from = Convert.ToInt64(Opt<object>(CURLoption.CURLOPT_RESUME_FROM, 0));
                if (from > 0)
                    request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(from, null);
                try
                {
                    var send = client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cts.Token);
                    if (!Wait(send, 0, cts))
                        return CURLcode.CURLE_ABORTED_BY_CALLBACK;
                    using (HttpResponseMessage response = send.Result)
                    using (Stream body = response.Content.ReadAsStream())
                    {
                        _responseCode = (int)response.StatusCode;
                        _effectiveUrl = response.RequestMessage?.RequestUri?.ToString() ?? "";
                        _contentLength = response.Content.Headers.ContentLength ?? -1;
                        // The server sent the whole file: appending it to the part there would spoil it.
                        if (from > 0 && response.StatusCode == System.Net.HttpStatusCode.OK)
                            return CURLcode.CURLE_RANGE_ERROR;
                        return Transfer(body, cts);
                    }
                }
                catch (AggregateException ex) when (ex.InnerException is OperationCanceledException)
                {
                    return CURLcode.CURLE_OPERATION_TIMEDOUT;
                }
                catch (OperationCanceledException)
                {
                    return CURLcode.CURLE_OPERATION_TIMEDOUT;
                }
                catch (Exception)
                {
                    return CURLcode.CURLE_COULDNT_CONNECT;
                }
            }
        }

        /// <summary>
        /// Waits for the task, calling the progress callback about once a second meanwhile; false
        /// when the callback asks to stop.
        /// </summary>
        private bool Wait(Task task, double now, CancellationTokenSource cts)
        {
            var progress = Opt<ProgressFunction>(CURLoption.CURLOPT_PROGRESSFUNCTION, null);
            object progressData = Opt<object>(CURLoption.CURLOPT_PROGRESSDATA, null);
            while (!task.Wait(1000))
            {
                if (progress != null && progress(progressData, Math.Max(_contentLength, 0), now, 0, 0) != 0)
                {
                    cts.Cancel();
                    return false;
                }
            }
            return true;
        }

        private CURLcode Transfer(Stream body, CancellationTokenSource cts)
        {
            var write = Opt<WriteFunction>(CURLoption.CURLOPT_WRITEFUNCTION, null);
            var progress = Opt<ProgressFunction>(CURLoption.CURLOPT_PROGRESSFUNCTION, null);
            object progressData = Opt<object>(CURLoption.CURLOPT_PROGRESSDATA, null);
            var buf = new byte[16 * 1024];
            double now = 0;
            while (true)
            {
                var read = body.ReadAsync(buf, 0, buf.Length, cts.Token);
                if (!Wait(read, now, cts))
                    return CURLcode.CURLE_ABORTED_BY_CALLBACK;
                if (read.Result <= 0)
                    break;
                now += read.Result;
                byte[] chunk = read.Result == buf.Length ? buf : buf.AsSpan(0, read.Result).ToArray();
                if (write != null && write(chunk, 1, read.Result, null) != read.Result)
                    return CURLcode.CURLE_WRITE_ERROR;
                if (progress != null && progress(progressData, Math.Max(_contentLength, 0), now, 0, 0) != 0)
                    return CURLcode.CURLE_ABORTED_BY_CALLBACK;
            }
            return CURLcode.CURLE_OK;
        }

        public CURLcode GetInfo(CURLINFO info, ref int value)
        {
            if (info != CURLINFO.CURLINFO_RESPONSE_CODE)
                return CURLcode.CURLE_BAD_FUNCTION_ARGUMENT;
            value = _responseCode;
            return CURLcode.CURLE_OK;
        }

        public CURLcode GetInfo(CURLINFO info, ref double value)
        {
            if (info != CURLINFO.CURLINFO_CONTENT_LENGTH_DOWNLOAD)
                return CURLcode.CURLE_BAD_FUNCTION_ARGUMENT;
            value = _contentLength;
            return CURLcode.CURLE_OK;
        }

        public CURLcode GetInfo(CURLINFO info, ref string value)
        {
            if (info != CURLINFO.CURLINFO_EFFECTIVE_URL)
                return CURLcode.CURLE_BAD_FUNCTION_ARGUMENT;
            value = _effectiveUrl;
            return CURLcode.CURLE_OK;
        }

        public void Dispose()
        {
        }
    }
}
