/*
 * Sends tracking requests over one shared HttpClient with a 5-second timeout, in GET and JSON-POST
 * forms. Each method first requires a non-empty string that starts with "http" and is a
 * well-formed URI. It then sends the request and turns any failure into a sentinel: -1 for the
 * status-only methods, null for the ones that also return the body. SetUserAgent changes the
 * shared default headers, so it affects every request sent after it.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Zenterix.Advertise.Model;
using BelvaTra.Log;
using BelvaTra;

namespace Zenterix.Advertise.Helper
{
    /// <summary>
    /// 埋点HttpClient
    /// </summary>
    public class ReportHttpClientService
    {
        /// <summary>
        /// One client for the whole process, created in the static constructor. Every report reuses
        /// its connections and shares its timeout and headers.
        /// </summary>
        private static readonly HttpClient ReportHttpClientClient;
        
        static ReportHttpClientService()
        {
            ReportHttpClientClient = new HttpClient();
            // A request running longer than 5 seconds is cancelled; each method catches the
            // resulting exception and reports -1 or null.
            ReportHttpClientClient.Timeout = TimeSpan.FromSeconds(5);
        }
        
        public static void SetUserAgent(string? userAgent)
        {
            // ParseAdd appends to the existing User-Agent values, so calling this twice sends both
            // entries.
            ReportHttpClientClient.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent!);
        }
        
        /// <summary>
        /// Get报送
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        public static async Task<int> ReportGetAsync(string? sUrl)
        {
            int iStatusCode = -1;
            try
            {
                // The prefix test covers both http and https. A bare path or another scheme fails
                // here, is logged, and returns -1 without sending anything.
                if (string.IsNullOrEmpty(sUrl) || !sUrl!.StartsWith("http") || !Uri.IsWellFormedUriString(sUrl, UriKind.RelativeOrAbsolute))
                {
                    LogUtils.Error("Advertise", "ReportGetAsync fail, sUrl is Non-Compliance. sUrl:" + sUrl, 2);
                    return iStatusCode;
                }
                // 发起GET请求
                HttpResponseMessage response = await ReportHttpClientClient.GetAsync(sUrl);

                // 确保请求成功，否则抛出异常
                response.EnsureSuccessStatusCode();
                // Reached only for 2xx replies, because EnsureSuccessStatusCode throws otherwise;
                // a 404 therefore comes back as -1, not 404.
                iStatusCode = (int)response.StatusCode;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message, 2);
            }

            return iStatusCode;
        }

        /// <summary>
        /// Post报送
        /// </summary>
        /// <param name="sUrl"></param>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static async Task<int> ReportPostAsync(string? sUrl, string jsonData)
        {
            int iStatusCode = -1;
            try
            {
                if (string.IsNullOrEmpty(sUrl) || !sUrl!.StartsWith("http") || !Uri.IsWellFormedUriString(sUrl, UriKind.RelativeOrAbsolute))
                {
                    LogUtils.Error("Advertise", "ReportPostAsync fail, sUrl is Non-Compliance. sUrl:" + sUrl, 2);
                    return iStatusCode;
                }
                
                // The body is sent as UTF-8 with content type application/json; jsonData is passed
                // through as given.
                var data = new StringContent(jsonData, Encoding.UTF8, "application/json");
                // 发起POST请求
                HttpResponseMessage response = await ReportHttpClientClient.PostAsync(sUrl, data);

                // 确保请求成功，否则抛出异常
                response.EnsureSuccessStatusCode();
                // As in the GET form, only a 2xx status is returned; any other status ends in the
                // catch and yields -1.
                iStatusCode = (int)response.StatusCode;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message, 2);
            }

            return iStatusCode;
        }
        
        /// <summary>
        /// Get报送(返回结果）
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        public static async Task<HttpResponseData?> ReportGetAsyncWithResponse(string? sUrl)
        {
            try
            {
                if (string.IsNullOrEmpty(sUrl) || !sUrl!.StartsWith("http") || !Uri.IsWellFormedUriString(sUrl, UriKind.RelativeOrAbsolute))
                {
                    LogUtils.Error("Advertise", "ReportGetAsyncWithResponse fail, sUrl is Non-Compliance. sUrl:" + sUrl, 2);
                    return null;
                }
                // 发起GET请求
                var response = await ReportHttpClientClient.GetAsync(sUrl);

                // 确保请求成功，否则抛出异常
                response.EnsureSuccessStatusCode();
                // Non-2xx replies threw above, so a returned object always carries a 2xx status.
                var data = new HttpResponseData { StatusCode = (int)response.StatusCode };

                // 读取响应内容
                data.Content = await response.Content.ReadAsStringAsync();

                return data;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message, 2);
            }

            return null;
        }

        /// <summary>
        /// Post报送(返回结果）
        /// </summary>
        /// <param name="sUrl"></param>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static async Task<HttpResponseData?> ReportPostAsyncWithResponse(string? sUrl, string jsonData)
        {
            try
            {
                if (string.IsNullOrEmpty(sUrl) || !sUrl!.StartsWith("http") || !Uri.IsWellFormedUriString(sUrl, UriKind.RelativeOrAbsolute))
                {
                    LogUtils.Error("Advertise", "ReportPostAsyncWithResponse fail, sUrl is Non-Compliance. sUrl:" + sUrl, 2);
                    return null;
                }
                
                var data = new StringContent(jsonData, Encoding.UTF8, "application/json");
                // 发起POST请求
                var response = await ReportHttpClientClient.PostAsync(sUrl, data);
                // Unlike the other three methods, this one does not call EnsureSuccessStatusCode.
                // A 404 or 500 is returned with its status and body, so null means only a rejected
                // URL or an exception such as the timeout.
                var responseData = new HttpResponseData { StatusCode = (int)response.StatusCode };

                // 读取响应内容
                responseData.Content = await response.Content.ReadAsStringAsync();
                
                return responseData;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message, 2);
            }

            return null;
        }
    }
}
