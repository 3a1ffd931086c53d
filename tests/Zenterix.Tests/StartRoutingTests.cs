extern alias mediaplay;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using DaldeVio.Web2;
using ELCrossMsg;
using VelreNex.SolvoVo;
using Wup;
using Wup.Jce;
using Xunit;

namespace Zenterix.Tests
{
    public class StartRoutingTests
    {
        [Fact]
        public void EnterMessageLoadsThePagePluginTheLiteFrameNames()
        {
            var dir = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "PagePluginProbe.dll"), Path.Combine(dir, "Zenterix.LivesPage.dll"));
            var oldDir = PluginService.Instance.PluginDir;
            try
            {
                PluginService.Instance.PluginDir = dir;
                Assert.NotNull(TorbeRen.MainFrame.MainVM.Instance);

                MsgService.PostMsg(new EnterLives { iGameId = 1, sGameName = "x" }, MsgBusCrossMode.Local);

                // Nothing else loads the probe; it holds no PluginImpl, so the page stays unloaded.
                Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "PagePluginProbe");
            }
            finally
            {
                PluginService.Instance.PluginDir = oldDir;
            }
        }

        [Fact]
        public void LiteFrameFindsTheFollowAndHistoryPagesInTheLocalFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Local"));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Zenterix.Subscribe.dll"), Path.Combine(dir, "Local", "Zenterix.Subscribe.dll"));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Zenterix.HistoryRecord.dll"), Path.Combine(dir, "Local", "Zenterix.HistoryRecord.dll"));
            var oldDir = PluginService.Instance.PluginDir;
            try
            {
                PluginService.Instance.PluginDir = dir;
                Assert.Equal("Zenterix.Subscribe.Impl", TorbeRen.MainFrame.PluginLoader.FindCreateFrame("Zenterix.Subscribe.dll").DeclaringType.FullName);
                Assert.Equal("Zenterix.HistoryRecord.Impl", TorbeRen.MainFrame.PluginLoader.FindCreateFrame("Zenterix.HistoryRecord.dll").DeclaringType.FullName);
                // Beside the program, not in Local, they are not the frame's pages.
                PluginService.Instance.PluginDir = AppContext.BaseDirectory;
                Assert.Null(TorbeRen.MainFrame.PluginLoader.FindCreateFrame("Zenterix.Subscribe.dll"));
            }
            finally
            {
                PluginService.Instance.PluginDir = oldDir;
            }
        }

        // The title bar's anchor button posts EnterAnchor: the shell leaves audience mode (AnchorLayout shows).
        [Fact]
        public void EnterAnchorTurnsTheShellIntoTheAnchorsTool()
        {
            Assert.True(DaldeVio.ViewModel.MainVM.Instance.bAudience);
            try
            {
                DaldeVio.ViewModel.MainVM.Instance.bWeb2Visible = true;
                DaldeVio.ViewModel.MainVM.Instance.ModeTag = DaldeVio.ViewModel.MainVM.PageModeTag.Mode_Game;
                MsgService.PostMsg(new EnterAnchor { bEnter = true }, MsgBusCrossMode.Local);
                Assert.False(DaldeVio.ViewModel.MainVM.Instance.bAudience);
                // No page mode: the game center's grid and the room's view hide under the anchor layout.
                Assert.Equal(DaldeVio.ViewModel.MainVM.PageModeTag.Mode_None, DaldeVio.ViewModel.MainVM.Instance.ModeTag);
                // Web2Helper.GoToAnchor: the web page routes /anchor and hides under the anchor layout.
                Assert.False(DaldeVio.ViewModel.MainVM.Instance.bWeb2Visible);
                MsgService.PostMsg(new EnterAnchor { bEnter = false }, MsgBusCrossMode.Local);
                Assert.True(DaldeVio.ViewModel.MainVM.Instance.bAudience);
            }
            finally
            {
                DaldeVio.ViewModel.MainVM.Instance.bAudience = true;
            }
        }

        // A login reaches the title bar's person popup: TitleCtrl opens it only while bIsLogined holds.
        [Fact]
        public void LoginNoticeSetsThePersonPopupsLoginState()
        {
            var onAgentNotice = typeof(BelvaTra.Login.LoginService).GetMethod("OnAgentNotice", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Assert.NotNull(DaldeVio.ViewModel.MainVM.Instance);
            try
            {
                onAgentNotice.Invoke(BelvaTra.Login.LoginService.Instance, new object[] { new BelvaTra.Login.LoginStateChangeNotcie { bLogined = true, lUid = 6060 }, false });
                Assert.True(DaldeVio.Module.Person.PersonVM.Instance.bIsLogined);
                onAgentNotice.Invoke(BelvaTra.Login.LoginService.Instance, new object[] { new BelvaTra.Login.LoginStateChangeNotcie { bLogined = false, lUid = 6060 }, false });
                Assert.False(DaldeVio.Module.Person.PersonVM.Instance.bIsLogined);
            }
            finally
            {
                BelvaTra.FXService.Instance.bLogined = false;
                BelvaTra.FXService.Instance.lUid = 0;
            }
        }

        [Fact]
        public void EnterMessageRoutesTheWebPageOverThePipe()
        {
            var pipe = WebPage.Value;
            MsgService.PostMsg(new EnterLives { iGameId = 7, sGameName = "x" }, MsgBusCrossMode.Local);

            ReadUntil(pipe, SecPackType.kSecPackType_GoWebRouter, 0, "/home/lives/7@x");
            Assert.True(DaldeVio.ViewModel.MainVM.Instance.bWeb2Visible);
        }

        // The web process reports ready: the client tells it to show its window.
        [Fact]
        public void ReadyMessageTellsTheWebPageToShowItsWindow()
        {
            var pipe = WebPage.Value;
            var ready = new JceOutputStream();
            ready.Write(0L, 0);
            Send(pipe, SecPackType.kSecPackType_Ready, ready.toByteArray());

            // The show message holds only its flag, at tag 0: no string at tag 1.
            Assert.True(ReadUntil(pipe, SecPackType.kSecPackType_ShowWebWnd, 1, null).Read(false, 0, false));
        }

        // MainBusImpl posts the web page's pay actions (recharge, openvt, ...) as ZalneLin: the
        // main window hands them back to the web page.
        [Fact]
        public void RechargeActionReachesTheWebPage()
        {
            var pipe = WebPage.Value;
            const string url = "zenterix://x?telmeto=recharge&from=1";

            MsgService.PostMsg(new TelmeTo { sUrl = url, sSource = "web" }, MsgBusCrossMode.Local);

            Assert.Equal(url, ReadUntil(pipe, SecPackType.kSecPackType_NotifyMsg, 0, "@zenterixAction").ReadString(1, false));
        }

        // With no saved list, homegamelist answers {"0":<list>} from the pack resource
        // /DaldeVio;component/Module/HomePage/Resources/naviNew.json, read through WPF (which does not run here): the
        // entry stands in DaldeVio.g.resources under the lower-cased path WPF looks up, and holds a list.
        [Fact]
        public void HomeGameListShipsWhereTheAnswerReadsIt()
        {
            var asm = typeof(Web2Helper).Assembly;
            Assert.Equal("DaldeVio", asm.GetName().Name);
            using var reader = new System.Resources.ResourceReader(asm.GetManifestResourceStream("DaldeVio.g.resources"));
            var list = (Stream)reader.Cast<System.Collections.DictionaryEntry>().Single(e => (string)e.Key == "module/homepage/resources/navinew.json").Value;
            Assert.Equal(System.Text.Json.JsonValueKind.Array, System.Text.Json.JsonDocument.Parse(list).RootElement.ValueKind);
        }

        // One connection for the class, as the web process keeps one.
        private static readonly Lazy<NamedPipeClientStream> WebPage = new Lazy<NamedPipeClientStream>(() =>
        {
            Web2Helper.Instance.StartProcess(false);
            Assert.NotNull(DaldeVio.ViewModel.MainVM.Instance);
            var pipe = new NamedPipeClientStream(".", "guid.exe.111", PipeDirection.InOut);
            pipe.Connect(30000);
            var ready = new JceOutputStream();
            ready.Write(0L, 0);
            Send(pipe, SecPackType.kSecPackType_Ready, ready.toByteArray());
            // The client answers the ready message with the log folder once the pipe is up.
            ReadUntil(pipe, SecPackType.kSecPackType_NotifyMsg, 0, "@initlog");
            return pipe;
        });

        // The settings window binds the auto-start box two-way to bStartUp, which StartupCmd reads (not its
        // parameter): unchecked (false), it removes the start-up shortcut.
        [Fact]
        public void AutoStartCommandFollowsTheBox()
        {
            var box = SettingControl("AutoStartCheck");
            Assert.Equal("{Binding bStartUp, Mode=TwoWay}", box.Attribute("IsChecked").Value);
            Assert.Equal("{Binding StartupCmd}", box.Attribute("Command").Value);
            var vm = DaldeVio.TitleBar.Setting.ViewModel.SettingViewModel.Instance;
            var link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "星河直播.lnk");
            File.WriteAllText(link, "");
            try
            {
                // Repeated: the view model's start sets bStartUp once, from the shortcut, on its own thread.
                for (int i = 0; i < 100 && File.Exists(link); i++)
                {
                    vm.bStartUp = false;
                    vm.StartupCmd.Execute(true);
                    Thread.Sleep(100);
                }
                Assert.False(File.Exists(link));
            }
            finally
            {
                File.Delete(link);
            }
        }

        // The decoder radios pass the mode SplitterChangeCmd stores as SplitterMode, which 060's player reads.
        [Fact]
        public void DecoderRadiosPassTheModesThePlayerReads()
        {
            string Mode(string name) => SettingControl(name).Attribute("CommandParameter").Value;

            Assert.Equal((int)mediaplay::Zenterix.MediaPlay.PlayMode.SOFTWARE, int.Parse(Mode("Splitter1")));
            Assert.Equal((int)mediaplay::Zenterix.MediaPlay.PlayMode.FFMPEG, int.Parse(Mode("Splitter3")));
        }

        // The settings window's control of this x:Name, as SettingWindow.xaml writes it.
        private static System.Xml.Linq.XElement SettingControl(string name)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Zenterix.sln")))
            {
                dir = dir.Parent;
            }
            var xaml = System.Xml.Linq.XDocument.Load(Path.Combine(dir.FullName, "096_DaldeVio", "src", "DaldeVio", "TitleBar", "Setting", "Windows", "SettingWindow.xaml"));
            return xaml.Descendants().Single(e => (string)e.Attribute(System.Xml.Linq.XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml")) == name);
        }

        // The settings popup saves the skin through MainConfigSetting; the start (164's ModInterface) reads SkinType.
        [Fact]
        public void SkinSavedIsTheSkinTheStartReads()
        {
            var settings = DaldeVio.TitleBar.Setting.ViewModel.SettingViewModel.Instance.SettingItems;
            try
            {
                DaldeVio.ToolUnity.MainConfigSetting.UpdateSkin(1);
                Assert.Equal(1, settings.SkinType);
            }
            finally
            {
                DaldeVio.ToolUnity.MainConfigSetting.UpdateSkin(0);
            }
        }

        // A 929 refusal posts UserSafeVerify; MainVM hands it to PersonVM.ShowUserSafeVerifyWnd, whose dialog is WPF:
        // here the call is seen by the WPF load (WindowsBase, its dispatcher) that fails on the posting thread.
        [Fact]
        public void SafetyCheckMessageReachesTheSafetyCheckWindow()
        {
            Assert.NotNull(DaldeVio.ViewModel.MainVM.Instance);
            var thread = Environment.CurrentManagedThreadId;
            var reached = false;
            EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs> onThrow = (s, e) =>
                reached |= Environment.CurrentManagedThreadId == thread && (e.Exception as FileNotFoundException)?.FileName?.StartsWith("WindowsBase") == true;
            AppDomain.CurrentDomain.FirstChanceException += onThrow;
            try
            {
                MsgService.PostMsg(new VelreNex.WelriVo.UserSafeVerify { lTopWnd = 7 }, MsgBusCrossMode.Local);
            }
            finally
            {
                AppDomain.CurrentDomain.FirstChanceException -= onThrow;
            }
            Assert.True(reached);
        }

        // HandleMainWindowChanged (it needs a WPF window) stores 2 for a hidden main window; the web page's
        // autoplay answer reads that state.
        [Fact]
        public void AutoPlayAnswerFollowsTheWindowStateWatchProxyStores()
        {
            var pipe = WebPage.Value;
            try
            {
                DaldeVio.Module.Watch.WatchProxy.Instance.iMainWndState = 2;
                var req = new JceOutputStream();
                req.Write(6, 0);
                req.Write("getHomepageAutoPlaySetting", 1);
                req.Write("", 2);

                Send(pipe, SecPackType.kSecPackType_JsonReq, req.toByteArray());

                Assert.Equal("1", ReadUntil(pipe, SecPackType.kSecPackType_JsonRsp, 1, "homepageautoplaysetting").ReadString(2, false));
            }
            finally
            {
                DaldeVio.Module.Watch.WatchProxy.Instance.iMainWndState = 0;
            }
        }

        private static void Send(Stream pipe, SecPackType kind, byte[] data)
        {
            var frame = WupHelper.RespToBytes(new CrossMsg { iUri = (int)kind, vData = data.ToList() });
            var len = new byte[4];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(len, frame.Length);
            pipe.Write(len, 0, 4);
            pipe.Write(frame, 0, frame.Length);
        }

        // Skips the other messages until one of this kind whose string at tag is value.
        private static JceInputStream ReadUntil(Stream pipe, SecPackType kind, int tag, string value)
        {
            using var timeout = new CancellationTokenSource(30000);
            while (true)
            {
                var len = ReadFull(pipe, 4, timeout.Token);
                var msg = WupHelper.ByteToResp<CrossMsg>(ReadFull(pipe, System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(len), timeout.Token));
                if (msg.iUri == (int)kind && new JceInputStream(msg.vData.ToArray()).ReadString(tag, false) == value)
                {
                    return new JceInputStream(msg.vData.ToArray());
                }
            }
        }

        private static byte[] ReadFull(Stream pipe, int count, CancellationToken token)
        {
            var buffer = new byte[count];
            for (int pos = 0; pos < count;)
            {
                int read = pipe.ReadAsync(buffer, pos, count - pos, token).GetAwaiter().GetResult();
                Assert.True(read > 0);
                pos += read;
            }
            return buffer;
        }
    }
}
