using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Setting.LocalProtocol;
using Zenterix.Setting.ViewModel;
using Zenterix.Setting.Xml;

namespace Zenterix.Tests
{
    // Zenterix.Setting (171): the local settings file, the options the popup sets and the feedback request.
    public class SettingTests : IDisposable
    {
        // The settings file lives under the roaming application data, which is XDG_CONFIG_HOME here.
        private static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "zenterix-setting-tests-" + Environment.ProcessId);
        private readonly string _oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SettingTests()
        {
            Directory.CreateDirectory(ConfigHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfigHome);
        }

        private static string SettingFile()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting", "LocalSettingInfo.xml");
        }

        private static LocalSettingInfo LoadSaved()
        {
            var xml = new XmlFunc();
            Assert.True(xml.InitializeAppSetting());
            return xml.SettingInfo;
        }

        [Fact]
        public void SavedSettingsReadBackWithEveryField()
        {
            var info = new LocalSettingInfo
            {
                MinShowMode = 1,
                CloseShowMode = 0,
                DecoderType = 2,
                bHomePagePlayVideoOnStartUp = false,
                bClickedRedPoint = true,
                bAcceptAccOrderWindow = false,
                sNextUpdateVersion = "2.2"
            };
            var writer = new Wup.Jce.JceOutputStream();
            info.WriteTo(writer);
            Assert.True(new XmlFunc().SaveToXmlFile(System.Convert.ToBase64String(writer.toByteArray())));

            LocalSettingInfo read = LoadSaved();
            Assert.Equal(1, read.MinShowMode);
            Assert.Equal(0, read.CloseShowMode);
            Assert.Equal(2, read.DecoderType);
            Assert.False(read.bHomePagePlayVideoOnStartUp);
            Assert.True(read.bClickedRedPoint);
            Assert.False(read.bAcceptAccOrderWindow);
            Assert.Equal("2.2", read.sNextUpdateVersion);
        }

        [Fact]
        public void MissingFileGivesDefaultsAndBadInputIsRefused()
        {
            File.Delete(SettingFile());
            LocalSettingInfo read = LoadSaved();
            Assert.Equal(0, read.MinShowMode);
            Assert.Equal(1, read.CloseShowMode);
            Assert.True(read.bHomePagePlayVideoOnStartUp);
            Assert.True(read.bAcceptAccOrderWindow);

            Assert.False(new XmlFunc().SaveToXmlFile(""));
            Assert.False(File.Exists(SettingFile()));

            File.WriteAllText(SettingFile(), "<Root><SettingInfo>not base64!</SettingInfo></Root>");
            Assert.False(new XmlFunc().InitializeAppSetting());
        }

        [Fact]
        public void WindowModesSetInThePopupAreSavedAndAnsweredOnTheBus()
        {
            SettingViewModel vm = SettingViewModel.Instance();
            vm.MinCmd.Execute("1");
            vm.ExitCmd.Execute("0");
            // A parameter that is no number changes nothing.
            vm.ExitCmd.Execute("tray");

            int minMode = -1, closeMode = -1;
            CommImpl.Impl.Request(new WinMinModeReq { act = rsp => minMode = rsp.MinMode });
            CommImpl.Impl.Request(new WinCloseModeReq { act = rsp => closeMode = rsp.CloseMode });
            Assert.Equal(1, minMode);
            Assert.Equal(0, closeMode);

            LocalSettingInfo saved = LoadSaved();
            Assert.Equal(1, saved.MinShowMode);
            Assert.Equal(0, saved.CloseShowMode);
        }

        [Fact]
        public void TurningOffOrderWindowIsNoticedAndSaved()
        {
            bool? noticed = null;
            var got = new ManualResetEventSlim();
            Action<object> onNotice = obj =>
            {
                noticed = ((AcceptAccOrderWndNotice)obj).bAcceptAccOrderWndNotice;
                got.Set();
            };
            CommImpl.Impl.Register(typeof(AcceptAccOrderWndNotice), onNotice);
            try
            {
                SettingViewModel.Instance().AccompanyOrderWindowCmd.Execute("False");
                Assert.True(got.Wait(5000));
                Assert.False(noticed);
                Assert.False(LoadSaved().bAcceptAccOrderWindow);
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(AcceptAccOrderWndNotice), onNotice);
            }
        }

        [Fact]
        public void FeedbackIsPostedAndItsIdAsksForTheLogUpload()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IWebProxy old = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            string fbId = null;
            var got = new ManualResetEventSlim();
            Action<object> onUpload = obj =>
            {
                fbId = ((UpLoadLogWithFeedBackIDReq)obj).feedBackId;
                got.Set();
            };
            CommImpl.Impl.Register(typeof(UpLoadLogWithFeedBackIDReq), onUpload);
            try
            {
                Task<TcpClient> accept = listener.AcceptTcpClientAsync();
                SettingViewModel.Instance().ReqFeedBackHttp("http://feedback.example/addFeedBack?fbType=x&deviceType=9");
                Assert.True(accept.Wait(15000));
                using (TcpClient client = accept.Result)
                {
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream);
                    Assert.Equal("POST http://feedback.example/addFeedBack?fbType=x&deviceType=9 HTTP/1.1", reader.ReadLine());
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    byte[] body = Encoding.UTF8.GetBytes("{\"result\":\"1\",\"fbId\":\"a7\",\"description\":\"ok\"}");
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                    Assert.True(got.Wait(15000));
                }
                Assert.Equal("a7", fbId);
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(UpLoadLogWithFeedBackIDReq), onUpload);
                WebRequest.DefaultWebProxy = old;
                listener.Stop();
            }
        }

        [Fact]
        public void FeedbackAnswerFieldsAreCutAtCommaOrBrace()
        {
            const string answer = "{\"result\":\"0\",\"description\":\"too often\"}";
            Assert.Equal("0", SettingViewModel.GetArribute(answer, "result"));
            Assert.Equal("too often", SettingViewModel.GetArribute(answer, "description"));
            Assert.Equal("", SettingViewModel.GetArribute(answer, "fbId"));
            Assert.Equal("", SettingViewModel.GetArribute(null, "result"));
        }
    }
}
