using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;

namespace TormeRio.HttpServer
{
    /// <summary>
    /// The service's page-side door (CpoyDataType.WM_DEFAULT, "基本网页消息"): a web page cannot send
    /// WM_COPYDATA, so it asks http://localhost:Port/download?file=NAME&amp;type=N, which hands the
    /// request file to DownLoadHelper exactly as the window message does.
    /// </summary>
    public static class LocalWebServer
    {
        // No caller names a port; App_Startup starts it on this one.
        public static int Port = 28610;
        private static HttpListener _listener = null;
        private static readonly object _lock = new object();

        public static void StartLocalWebServer()
        {
            lock (_lock)
            {
                if (_listener != null)
                    return;
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add(string.Format("http://localhost:{0}/", Port));
                listener.Start();
                _listener = listener;
                Thread thread = new Thread(() => Listen(listener));
                thread.IsBackground = true;
                thread.Start();
                Trace.WriteLine(string.Format("[lzb] local web server on port {0}", Port));
            }
        }

        public static void StopLocalWebServer()
        {
            lock (_lock)
            {
                if (_listener == null)
                    return;
                try
                {
                    _listener.Close();
                }
                catch (Exception) { }
                _listener = null;
            }
        }

        private static void Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    HandleRequest(context);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(string.Format("[lzb] local web request failed: {0}", ex.Message));
                }
            }
        }

        private static void HandleRequest(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            int iStatus = 404;
            string sBody = "not found";
            if (request.Url.AbsolutePath == "/download")
            {
                int iType;
                if (!int.TryParse(request.QueryString["type"], out iType))
                {
                    iType = 1;
                }
                int iCount = DownLoadHelper.Instance().DoDownloadResource(request.QueryString["file"], iType);
                iStatus = iCount > 0 ? 200 : 400;
                sBody = iCount > 0 ? iCount.ToString() : "bad request";
            }

            byte[] data = Encoding.UTF8.GetBytes(sBody);
            context.Response.StatusCode = iStatus;
            context.Response.ContentType = "text/plain; charset=utf-8";
            // A page on another origin asks this server, so it may read the answer.
            context.Response.AddHeader("Access-Control-Allow-Origin", "*");
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
