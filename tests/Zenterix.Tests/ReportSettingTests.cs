using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;
using Zenterix.Report;

namespace Zenterix.Tests
{
    public class ReportSettingTests
    {
        [Fact]
        public void BeaconIsSentAsGetWithProcessAndCounterAppended()
        {
            // A local listener stands as the proxy, so the beacon's own URL arrives as the request line.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IWebProxy old = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                Task<TcpClient> accept = listener.AcceptTcpClientAsync();
                SingleInstance.HttpReport("http://stats.example/d.gif?act=/event&eid=click/test");
                Assert.True(accept.Wait(15000));
                using (TcpClient client = accept.Result)
                {
                    string line = new StreamReader(client.GetStream()).ReadLine();
                    Assert.StartsWith("GET http://stats.example/d.gif?act=/event&eid=click/test&pro_uuid=", line);
                    Assert.Contains("&rep_times=1&rep_cnt=", line);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = old;
                listener.Stop();
            }
        }
    }
}
