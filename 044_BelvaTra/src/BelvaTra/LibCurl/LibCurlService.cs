/*
 * Wraps libcurl Easy handles for HTTP GET requests behind a lazily created shared instance whose
 * constructor initializes libcurl globally and whose Dispose cleans it up. Each request method
 * builds a fresh handle and sets a whole-second timeout and IPv4-only resolution. Most of them
 * also follow redirects and install a progress callback that aborts once a deadline, passed in as
 * progress data, has gone by. The image methods collect the body through EasyDataRecorder and
 * either decode it into a frozen BitmapImage or return the raw bytes, reporting the outcome and
 * timing through ImageFunc in a finally block. The PCDN variants try the PCDN address first and
 * fall back to the original address when it is empty, when the request fails, or when an exception
 * is thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Media.Imaging;
using BelvaTra.Log;
using SeasideResearch.LibCurlNet;
using BelvaTra.UI;

namespace BelvaTra.LibCurl
{
    public class LibCurlService : IDisposable
    {
        /// <summary>
        /// this singleton is lazily created when the first time accessed.
        /// </summary>
        private static Lazy<LibCurlService> _lazyInstance = new Lazy<LibCurlService>();

        /// <summary>
        /// singleton instance.
        /// </summary>
        public static LibCurlService Instance => _lazyInstance.Value;

        int _iLibCurlThreadStuckCount = 0;

        public int ibCurlThreadStuckCount
        {
            get { return this._iLibCurlThreadStuckCount; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LibCurlService()
        {
            // Lazy<T> without arguments calls this parameterless constructor once, on the first
            // read of Instance. Any exception from GlobalInit is swallowed, so creating the
            // instance never fails because of it.
            try
            {
                Curl.GlobalInit((int)CURLinitFlag.CURL_GLOBAL_ALL);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 简单的Http请求
        /// </summary>
        public bool SimpleHttpRequest(string uri, bool escape = true)
        {
            // Uses a fixed 6-second limit for both the libcurl timeout and the progress deadline.
            return SimpleHttpRequest(uri, escape, TimeSpan.FromSeconds(6));
        }

        /// <summary>
        /// Returns true only when Perform yields CURLE_OK. The HTTP status is not read, so any
        /// completed response counts, for example a 404. Every exception ends in false.
        /// </summary>
        public bool SimpleHttpRequest(string uri, bool escape, TimeSpan timeSpan)
        {
            try
            {
                string strUri = uri;
                using (Easy curl = new Easy())
                {
                    curl.SetOpt(CURLoption.CURLOPT_NOSIGNAL, 1);
                    // The cast truncates the span to whole seconds: 6.9 s becomes 6. A span under
                    // one second becomes 0, which libcurl treats as no limit, so in that case only
                    // the progress deadline below can stop the transfer.
                    curl.SetOpt(CURLoption.CURLOPT_TIMEOUT, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_FOLLOWLOCATION, 1);
                    curl.SetOpt(CURLoption.CURLOPT_IPRESOLVE, CURLipResolve.CURL_IPRESOLVE_V4);
                    if (escape)
                    {
                        // EscapeUriString percent-encodes characters not allowed in a URI and keeps ':' and '/'.
                        strUri = Uri.EscapeUriString(uri);
                    }
                    curl.SetOpt(CURLoption.CURLOPT_URL, strUri);

                    //启动定时器，检查超时
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSDATA, DateTime.Now + timeSpan);
                    // The callback receives the DateTime given as PROGRESSDATA. A non-zero return
                    // makes libcurl abort the transfer, so Perform returns an error code. For
                    // example, a 6 s span started at 10:00:00 gives a deadline of 10:00:06, and
                    // the first callback after that returns 1.
                    Easy.ProgressFunction fun = (object a, double b, double c, double d, double e) =>
                    {
                        DateTime end = (DateTime)a;

                        if (DateTime.Now > end)
                        {
                            LogUtils.Error("curl", "SimpleHttpRequest timeout force Dispose");
                            return 1;
                        }

                        return 0;
                    };
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, fun);
                    CURLcode perform = curl.Perform();
                    return (perform == CURLcode.CURLE_OK);
                }
            }
            catch (Exception)
            {
            }
            // Reached only when an exception skipped the return inside the using block.
            return false;
        }

        /// <summary>
        /// 获取Image
        /// </summary>
        public BitmapImage GetImage(string uri, string businessName, int w, TimeSpan timeSpan)
        {
            // An empty URI returns before the try block, so no request is made and nothing is
            // reported.
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            double downloadContentLength = 0.0;
            int iStatusCode = 0;
            CURLcode curlRet = CURLcode.CURLE_OK;
            string reason = "";
            // The code stays 1, meaning failure, until the success branch sets it to 0. That value
            // decides what is reported and whether the trace line is written.
            int code = 1;
            DateTime beforeTime = DateTime.Now;
            DateTime afterTime = beforeTime;

            try
            {
                using (Easy curl = new Easy())
                {
                    // The recorder's HandleWrite receives every body chunk libcurl delivers, and
                    // Written later yields all of them in order.
                    var recorder = new EasyDataRecorder();

                    curl.SetOpt(CURLoption.CURLOPT_NOSIGNAL, 1);
                    curl.SetOpt(CURLoption.CURLOPT_TIMEOUT, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, (Easy.WriteFunction)recorder.HandleWrite);
                    curl.SetOpt(CURLoption.CURLOPT_IPRESOLVE, CURLipResolve.CURL_IPRESOLVE_V4);
                    curl.SetOpt(CURLoption.CURLOPT_FOLLOWLOCATION, 1);
                    curl.SetOpt(CURLoption.CURLOPT_URL, uri);

                    string userAgent = FXService.Instance.sHttpUserAgent;
                    if (!string.IsNullOrEmpty(userAgent))
                    {
                        curl.SetOpt(CURLoption.CURLOPT_USERAGENT, userAgent);
                    }

                    // Restarting the clock here keeps handle setup out of the reported duration.
                    // If no success follows, afterTime stays equal to beforeTime and the report
                    // shows 0 ms.
                    beforeTime = afterTime = DateTime.Now;

                    //启动定时器，检查超时
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSDATA, DateTime.Now + timeSpan);
                    Easy.ProgressFunction fun = (object a, double b, double c, double d, double e) =>
                    {
                        DateTime end = (DateTime)a;

                        if (DateTime.Now > end)
                        {
                            LogUtils.Error("curl", "GetImage timeout force Dispose");
                            return 1;
                        }

                        return 0;
                    };
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, fun);
                    curlRet = curl.Perform();

                    // Read even after a failed Perform; the code stays 0 when no response arrived.
                    curl.GetInfo(CURLINFO.CURLINFO_RESPONSE_CODE, ref iStatusCode);
                    reason = string.Format("curlcode:{0}", curlRet);
                    // Success needs both CURLE_OK and a 2xx status. Integer division maps 200–299
                    // to 2, so 204 passes (204/100 = 2) while 304 fails (304/100 = 3).
                    if ((int)curlRet == (int)CURLcode.CURLE_OK && iStatusCode / 100 == 2)
                    {
                        code = 0;
                        // libcurl gives -1 here when the server did not announce a length.
                        curl.GetInfo(CURLINFO.CURLINFO_CONTENT_LENGTH_DOWNLOAD, ref downloadContentLength);

                        List<byte> writtenBytes = new List<byte>();
                        List<byte> writtenList = recorder.Written.ToList();
                        // Stamped after the body is gathered, so a successful report's duration
                        // covers the whole transfer.
                        afterTime = DateTime.Now;
                        BitmapImage image = new BitmapImage();
                        // The bytes are copied into a memory stream. With CacheOption OnLoad,
                        // EndInit decodes everything at once, so the stream can be disposed when
                        // the using block ends.
                        using (MemoryStream ms = new MemoryStream(writtenList.ToArray()))
                        {
                            image.BeginInit();
                            if (w > 0)
                            {
                                // When the height is not set, WPF scales to this width and keeps
                                // the aspect ratio. A width of 0 or less keeps the native size.
                                image.DecodePixelWidth = w;
                            }
                            image.CacheOption = BitmapCacheOption.OnLoad;
                            image.StreamSource = ms;
                            image.EndInit();
                            // Freezing makes the bitmap read-only and lets it be used from threads
                            // other than the one that created it.
                            image.Freeze();
                        }

                        return image;
                    }
                }
            }
            catch (Exception exc)
            {
                reason = string.Format("curlcode:{0} expmsg:{1}", curlRet, exc.Message);
            }
            finally
            {
                // Runs after every path that entered the try block, including the successful
                // return. It reports the requested URI with an empty effective URL, and writes the
                // trace line only when the code is not 0.
                ImageFunc.ReportPCDNDownloadResultQuality(uri, "", code, iStatusCode, reason, businessName, "", downloadContentLength, (afterTime - beforeTime).TotalMilliseconds, "pcexe.res_download_rate");
                if (code != 0)
                {
                    string szLog = string.Format("[GYX PCDN] CURLGetImage realurl={0} iStatusCode={1} reason={2}", uri, iStatusCode, reason);
                    Trace.WriteLine(szLog);
                }
            }
            // Reached when the status was not 2xx or an exception was caught.
            return null;
        }

        public BitmapImage GetPCDNImage(string oriUri, string pcdnUri, string businessName, int w, TimeSpan timeSpan)
        {
            // With no PCDN address, the call is handed to GetImage entirely, so only the original
            // URI is requested and reported.
            if (string.IsNullOrEmpty(pcdnUri))
            {
                return GetImage(oriUri, businessName, w, timeSpan);
            }

            double downloadContentLength = 0.0;
            int iStatusCode = 0;
            CURLcode curlRet = CURLcode.CURLE_OK;
            string reason = "";
            string effectiveUri = "";
            int code = 1;
            DateTime beforeTime = DateTime.Now;
            DateTime afterTime = beforeTime;

            try
            {
                using (Easy curl = new Easy())
                {
                    var recorder = new EasyDataRecorder();

                    curl.SetOpt(CURLoption.CURLOPT_NOSIGNAL, 1);
                    curl.SetOpt(CURLoption.CURLOPT_TIMEOUT, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, (Easy.WriteFunction)recorder.HandleWrite);
                    curl.SetOpt(CURLoption.CURLOPT_IPRESOLVE, CURLipResolve.CURL_IPRESOLVE_V4);
                    curl.SetOpt(CURLoption.CURLOPT_FOLLOWLOCATION, 1);
                    // Besides the overall timeout, connecting is limited to the same number of
                    // seconds.
                    curl.SetOpt(CURLoption.CURLOPT_CONNECTTIMEOUT, (int)timeSpan.TotalSeconds);
                    // Together with LOW_SPEED_TIME, this aborts the transfer when the average
                    // speed stays below 5 bytes per second for the whole span, for example 6
                    // seconds.
                    curl.SetOpt(CURLoption.CURLOPT_LOW_SPEED_LIMIT, 5);
                    curl.SetOpt(CURLoption.CURLOPT_LOW_SPEED_TIME, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_URL, pcdnUri);

                    string userAgent = FXService.Instance.sHttpUserAgent;
                    if (!string.IsNullOrEmpty(userAgent))
                    {
                        curl.SetOpt(CURLoption.CURLOPT_USERAGENT, userAgent);
                    }

                    beforeTime = afterTime = DateTime.Now;

                    //启动定时器，检查超时
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSDATA, DateTime.Now + timeSpan);
                    Easy.ProgressFunction fun = (object a, double b, double c, double d, double e) =>
                    {
                        DateTime end = (DateTime)a;

                        if (DateTime.Now > end)
                        {
                            LogUtils.Error("curl", "GetPCDNImage timeout force Dispose");
                            return 1;
                        }

                        return 0;
                    };
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, fun);
                    curlRet = curl.Perform();

                    curl.GetInfo(CURLINFO.CURLINFO_RESPONSE_CODE, ref iStatusCode);
                    reason = string.Format("curlcode:{0}", curlRet);
                    if ((int)curlRet == (int)CURLcode.CURLE_OK && iStatusCode / 100 == 2)
                    {
                        code = 0;
                        // The effective URL is the address reached after redirects. It is fetched
                        // only on success, so the failure trace below shows an empty realurl.
                        curl.GetInfo(CURLINFO.CURLINFO_EFFECTIVE_URL, ref effectiveUri);
                        curl.GetInfo(CURLINFO.CURLINFO_CONTENT_LENGTH_DOWNLOAD, ref downloadContentLength);

                        List<byte> writtenBytes = new List<byte>();
                        List<byte> writtenList = recorder.Written.ToList();
                        afterTime = DateTime.Now;
                        BitmapImage image = new BitmapImage();
                        using (MemoryStream ms = new MemoryStream(writtenList.ToArray()))
                        {
                            image.BeginInit();
                            if (w > 0)
                            {
                                image.DecodePixelWidth = w;
                            }
                            image.CacheOption = BitmapCacheOption.OnLoad;
                            image.StreamSource = ms;
                            image.EndInit();
                            image.Freeze();
                        }
                        return image;
                    }
                    else
                    {
                        // The fallback uses the same span, so the worst case waits about twice the
                        // timeout. It runs and reports first; this method's finally then reports
                        // the failed PCDN attempt with code 1.
                        return GetImage(oriUri, businessName, w, timeSpan);
                    }
                }
            }
            catch (Exception exc)
            {
                reason = string.Format("curlcode:{0} expmsg:{1}", curlRet, exc.Message);
                // An exception during the PCDN attempt also falls back to the original URI. The
                // reason string built here is what the PCDN report carries.
                return GetImage(oriUri, businessName, w, timeSpan);
            }
            finally
            {
                // The report names the PCDN URI, not the original, because the original is
                // reported by the fallback call itself.
                ImageFunc.ReportPCDNDownloadResultQuality(pcdnUri, effectiveUri, code, iStatusCode, reason, businessName, "", downloadContentLength, (afterTime - beforeTime).TotalMilliseconds, "pcexe.res_download_rate");
                if (code != 0)
                {
                    string szLog = string.Format("[GYX PCDN] CURLGetPCDNImage realurl={0} iStatusCode={1} reason={2}", effectiveUri, iStatusCode, reason);
                    Trace.WriteLine(szLog);
                }
            }
        }

        /// <summary>
        /// Follows the same request path as GetImage but returns the raw body instead of decoding
        /// it.
        /// </summary>
        public byte[] GetImageBytes(string uri, string businessName, TimeSpan timeSpan)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            double downloadContentLength = 0.0;
            int iStatusCode = 0;
            CURLcode curlRet = CURLcode.CURLE_OK;
            string reason = "";
            int code = 1;
            DateTime beforeTime = DateTime.Now;
            // Unlike the image methods, no later line resets beforeTime, so a successful report's
            // duration counts from method entry and includes handle setup.
            DateTime afterTime = beforeTime;

            try
            {
                using (Easy curl = new Easy())
                {
                    var recorder = new EasyDataRecorder();

                    curl.SetOpt(CURLoption.CURLOPT_NOSIGNAL, 1);
                    curl.SetOpt(CURLoption.CURLOPT_TIMEOUT, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, (Easy.WriteFunction)recorder.HandleWrite);
                    curl.SetOpt(CURLoption.CURLOPT_IPRESOLVE, CURLipResolve.CURL_IPRESOLVE_V4);
                    curl.SetOpt(CURLoption.CURLOPT_FOLLOWLOCATION, 1);
                    curl.SetOpt(CURLoption.CURLOPT_URL, uri);
                    curl.SetOpt(CURLoption.CURLOPT_CONNECTTIMEOUT, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_LOW_SPEED_LIMIT, 5);
                    curl.SetOpt(CURLoption.CURLOPT_LOW_SPEED_TIME, (int)timeSpan.TotalSeconds);

                    string userAgent = FXService.Instance.sHttpUserAgent;
                    if (!string.IsNullOrEmpty(userAgent))
                    {
                        curl.SetOpt(CURLoption.CURLOPT_USERAGENT, userAgent);
                    }

                    //启动定时器，检查超时
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSDATA, DateTime.Now + timeSpan);
                    Easy.ProgressFunction fun = (object a, double b, double c, double d, double e) =>
                    {
                        DateTime end = (DateTime)a;

                        if (DateTime.Now > end)
                        {
                            LogUtils.Error("curl", "GetImageBytes timeout force Dispose");
                            return 1;
                        }

                        return 0;
                    };
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, fun);
                    curlRet = curl.Perform();

                    curl.GetInfo(CURLINFO.CURLINFO_RESPONSE_CODE, ref iStatusCode);
                    reason = string.Format("curlcode:{0}", curlRet);
                    if ((int)curlRet == (int)CURLcode.CURLE_OK && iStatusCode / 100 == 2)
                    {
                        code = 0;
                        // Same 2xx rule as in GetImage; only here is the announced length read, -1
                        // when unknown.
                        curl.GetInfo(CURLINFO.CURLINFO_CONTENT_LENGTH_DOWNLOAD, ref downloadContentLength);

                        List<byte> writtenBytes = new List<byte>();
                        List<byte> writtenList = recorder.Written.ToList();
                        afterTime = DateTime.Now;

                        // Returns a new array holding the recorded chunks in arrival order.
                        return writtenList.ToArray();
                    }
                }
            }
            catch (Exception exc)
            {
                reason = string.Format("curlcode:{0} expmsg:{1}", curlRet, exc.Message);
                // This overwrites the line above, so the reported reason is only the exception
                // message, without the curl code.
                reason = exc.Message;
            }
            finally
            {
                ImageFunc.ReportPCDNDownloadResultQuality(uri, "", code, iStatusCode, reason, businessName, "", downloadContentLength, (afterTime - beforeTime).TotalMilliseconds, "pcexe.res_download_rate");
                if (code != 0)
                {
                    string szLog = string.Format("[GYX PCDN] CURLGetImageBytes realurl={0} iStatusCode={1} reason={2}", uri, iStatusCode, reason);
                    Trace.WriteLine(szLog);
                }
            }

            // Null stands for a non-2xx status, an error code from Perform, or an exception.
            return null;
        }

        public byte[] GetPCDNImageBytes(string oriUri, string pcdnUri, string businessName, TimeSpan timeSpan)
        {
            // With no PCDN address, the work goes straight to GetImageBytes against the original
            // URI.
            if (string.IsNullOrEmpty(pcdnUri))
            {
                return GetImageBytes(oriUri, businessName, timeSpan);
            }

            double downloadContentLength = 0.0;
            int iStatusCode = 0;
            CURLcode curlRet = CURLcode.CURLE_OK;
            string reason = "";
            string effectiveUri = "";
            int code = 1;
            DateTime beforeTime = DateTime.Now;
            DateTime afterTime = beforeTime;
    
            try
            {
                using (Easy curl = new Easy())
                {
                    var recorder = new EasyDataRecorder();

                    curl.SetOpt(CURLoption.CURLOPT_NOSIGNAL, 1);
                    curl.SetOpt(CURLoption.CURLOPT_TIMEOUT, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, (Easy.WriteFunction)recorder.HandleWrite);

                    //启动定时器，检查超时
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSDATA, DateTime.Now + timeSpan);
                    Easy.ProgressFunction fun = (object a, double b, double c, double d, double e) =>
                    {
                        DateTime end = (DateTime)a;

                        if (DateTime.Now > end)
                        {
                            LogUtils.Error("curl", "GetPCDNImageBytes timeout force Dispose");
                            return 1;
                        }

                        return 0;
                    };
                    curl.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, fun);
                    curl.SetOpt(CURLoption.CURLOPT_IPRESOLVE, CURLipResolve.CURL_IPRESOLVE_V4);
                    curl.SetOpt(CURLoption.CURLOPT_FOLLOWLOCATION, 1);
                    curl.SetOpt(CURLoption.CURLOPT_URL, pcdnUri);

                    string userAgent = FXService.Instance.sHttpUserAgent;
                    if (!string.IsNullOrEmpty(userAgent))
                    {
                        curl.SetOpt(CURLoption.CURLOPT_USERAGENT, userAgent);
                    }


                    curl.SetOpt(CURLoption.CURLOPT_CONNECTTIMEOUT, (int)timeSpan.TotalSeconds);
                    curl.SetOpt(CURLoption.CURLOPT_LOW_SPEED_LIMIT, 5);
                    curl.SetOpt(CURLoption.CURLOPT_LOW_SPEED_TIME, (int)timeSpan.TotalSeconds);

                    // The clock starts just before Perform, so only the transfer is timed; a
                    // failure leaves the duration at 0 ms.
                    beforeTime = afterTime = DateTime.Now;

                    curlRet = curl.Perform();

                    curl.GetInfo(CURLINFO.CURLINFO_RESPONSE_CODE, ref iStatusCode);
                    reason = string.Format("curlcode:{0}", curlRet);
                    if ((int)curlRet == (int)CURLcode.CURLE_OK && iStatusCode / 100 == 2)
                    {
                        code = 0;
                        curl.GetInfo(CURLINFO.CURLINFO_EFFECTIVE_URL, ref effectiveUri);

                        curl.GetInfo(CURLINFO.CURLINFO_CONTENT_LENGTH_DOWNLOAD, ref downloadContentLength);

                        List<byte> writtenBytes = new List<byte>();
                        List<byte> writtenList = recorder.Written.ToList();
                        afterTime = DateTime.Now;

                        return writtenList.ToArray();
                    }
                    else
                    {
                        // A failed PCDN attempt repeats the request against the original URI with
                        // the same span. That call reports first, then this finally reports the
                        // PCDN attempt.
                        return GetImageBytes(oriUri, businessName, timeSpan);
                    }
                }
            }
            catch (Exception exc)
            {
                reason = string.Format("curlcode:{0} expmsg:{1}", curlRet, exc.Message);
                // Exceptions also fall back, and the PCDN report keeps the curl code and message.
                return GetImageBytes(oriUri, businessName, timeSpan);
            }
            finally
            {
                // The effective URI is empty unless the PCDN request succeeded.
                ImageFunc.ReportPCDNDownloadResultQuality(pcdnUri, effectiveUri, code, iStatusCode, reason, businessName, "", downloadContentLength, (afterTime - beforeTime).TotalMilliseconds, "pcexe.res_download_rate");
                if (code != 0)
                {
                    string szLog = string.Format("[GYX PCDN] CURLGetPCDNImageBytes realurl={0} iStatusCode={1} reason={2}", effectiveUri, iStatusCode, reason);
                    Trace.WriteLine(szLog);
                }
            }
        }

        /// <summary>
        /// Returns true for any completed transfer, whatever the HTTP status. Redirects are not
        /// followed here, so a 3xx response body comes back as is.
        /// </summary>
        public bool HttpGet(string sUrl, TimeSpan timeSpan, out string rsp)
        {
            bool bRet = false;
            EasyDataRecorder recorder = new EasyDataRecorder();

            try
            {
                Easy curl = new Easy();
                curl.SetOpt(CURLoption.CURLOPT_NOSIGNAL, 1);
                curl.SetOpt(CURLoption.CURLOPT_TIMEOUT, (int)timeSpan.TotalSeconds);
                curl.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, (Easy.WriteFunction)recorder.HandleWrite);
                curl.SetOpt(CURLoption.CURLOPT_IPRESOLVE, CURLipResolve.CURL_IPRESOLVE_V4);
                curl.SetOpt(CURLoption.CURLOPT_URL, sUrl);

                //启动定时器，检查超时
                curl.SetOpt(CURLoption.CURLOPT_PROGRESSDATA, DateTime.Now + timeSpan);
                Easy.ProgressFunction fun = (object a, double b, double c, double d, double e) =>
                {
                    DateTime end = (DateTime)a;

                    if (DateTime.Now > end)
                    {
                        LogUtils.Error("curl", "HttpGet timeout force Dispose");
                        return 1;
                    }

                    return 0;
                };
                curl.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, fun);
                CURLcode perform = curl.Perform();
                bRet = (perform == CURLcode.CURLE_OK);

            } catch (Exception exc)
            {
                Trace.WriteLine("HttpSimplePost error, url = " + sUrl + ", errormsg = " + exc.Message);
            }

            // Assigned outside the try block, so rsp is always set, even after an exception. It
            // holds whatever bytes arrived, possibly a partial body when the deadline aborted the
            // transfer.
            rsp = recorder.WrittenAsString;
            return bRet;
        }

        /// <summary>
        /// Forwards to the progress callback stored by the most recent HttpGetFile call. Returning
        /// 0 when none is stored lets a transfer go on; libcurl aborts on any non-zero value.
        /// </summary>
        public int ProgressFunction(object extraData, double dlTotal, double dlNow, double ulTotal, double ulNow)
        {
            if (process_act == null)
            {
                return 0;
            }
            else
            {
                return process_act(dlTotal, dlNow, ulTotal, ulNow);
            }
        }

        /// <summary>
        /// Forwards to the write callback stored by the most recent HttpGetFile call. libcurl
        /// aborts the transfer with a write error whenever the return differs from size*nmemb, so
        /// returning 0 when no callback is stored stops any transfer that delivers data.
        /// </summary>
        public int WriteDataToFile(byte[] buf, int size, int nmemb, object extraData)
        {
            if (write_act == null)
            {
                return 0;
            }
            else
            {
                return write_act(buf, size, nmemb);
            }
        }

        /// <summary>
        /// Both fields live on the shared instance, so each HttpGetFile call replaces what earlier
        /// calls stored.
        /// </summary>
        Func<byte[], int, int, int> write_act;
        Func<double, double, double, double, int> process_act;
        /// <summary>
        /// timeOut is in whole seconds and 0 means no limit. The callbacks are also kept in fields
        /// for ProgressFunction and WriteDataToFile; the handlers passed to libcurl use this call's callbacks.
        /// </summary>
        public bool HttpGetFile(string sUrl, int timeOut, Func<byte[], int, int, int> wFun, Func<double, double, double, double, int> pFun, long rang = 0)
        {
            bool bRet = false;

            try
            {
                process_act = pFun;
                write_act = wFun;

                Easy curl = new Easy();
                curl.SetOpt(CURLoption.CURLOPT_NOSIGNAL, 1);
                // Passed to libcurl unconverted; unlike the other methods, no progress deadline
                // backs it up.
                curl.SetOpt(CURLoption.CURLOPT_TIMEOUT, timeOut);

                // Asks the server to start at this byte offset, for example 1048576 to skip the
                // first MiB. A value of 0 or less downloads from the start.
                if (rang > 0)
                    curl.SetOpt(CURLoption.CURLOPT_RESUME_FROM, rang);

                curl.SetOpt(CURLoption.CURLOPT_IPRESOLVE, CURLipResolve.CURL_IPRESOLVE_V4);
                curl.SetOpt(CURLoption.CURLOPT_URL, sUrl);
                // The callback must return size*nmemb to keep going. A null wFun returns 0, which
                // aborts the transfer on its first chunk of data.
                curl.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, (Easy.WriteFunction)((buf, size, nmemb, extraData) => wFun == null ? 0 : wFun(buf, size, nmemb)));
                // A non-zero return from pFun, or 0 when it is null, decides whether libcurl
                // continues; the callback receives the download and upload totals and current
                // counts.
                curl.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, (Easy.ProgressFunction)((extraData, dlTotal, dlNow, ulTotal, ulNow) => pFun == null ? 0 : pFun(dlTotal, dlNow, ulTotal, ulNow)));
                CURLcode perform = curl.Perform();
                // As with HttpGet, redirects are not followed and the HTTP status is not checked;
                // only libcurl's own result decides the return value.
                bRet = (perform == CURLcode.CURLE_OK);

            }
            catch (Exception exc)
            {
                Trace.WriteLine("HttpSimplePost error, url = " + sUrl + ", errormsg = " + exc.Message);
            }

            return bRet;
        }

        public void Dispose()
        {
            try
            {
                // Pairs with the GlobalInit call in the constructor; any exception is swallowed so
                // Dispose never throws.
                Curl.GlobalCleanup();
            }
            catch
            {

            }
        }
    }
}
