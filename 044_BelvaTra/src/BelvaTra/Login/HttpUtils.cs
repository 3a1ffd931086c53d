using System;
using System.Net.Http;
using System.Text;

namespace BelvaTra.Login
{
    /// <summary>Blocking HTTP calls for work already off the UI thread; "" when the call fails.</summary>
    public static class HttpUtils
    {
        private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        /// <summary>param, when given, is added as the query string.</summary>
        public static string HttpGet(string url, string param)
        {
            try
            {
                if (!string.IsNullOrEmpty(param))
                    url += (url.Contains("?") ? "&" : "?") + param;
                return _http.GetStringAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                LoginService.LogError("HttpGet " + url + " error: " + ex.Message);
                return "";
            }
        }

        /// <summary>data is sent as a form body.</summary>
        public static string HttpPost(string url, string data)
        {
            try
            {
                using (var content = new StringContent(data ?? "", Encoding.UTF8, "application/x-www-form-urlencoded"))
                using (var rsp = _http.PostAsync(url, content).GetAwaiter().GetResult())
                {
                    return rsp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                LoginService.LogError("HttpPost " + url + " error: " + ex.Message);
                return "";
            }
        }
    }
}
