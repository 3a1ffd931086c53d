extern alias belvawebview;
extern alias uicomponent;
extern alias zenterixwebview;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Threading;
using Xunit;
using Zenterix.IPC.WebView.Jce;
using EventHandlers = belvawebview::EvneVik.WebView.Rpc.EventHandlers;
using EventMessage = belvawebview::EvneVik.WebView.Rpc.EventMessage;
using HandleResult = belvawebview::EvneVik.WebView.Args.HandleResult;
using HostProcessMonitor = zenterixwebview::Zenterix.WebView.HostProcessMonitor;
using IpcEventHandlers = Zenterix.IPC.WebView.Rpc.EventHandlers;
using IpcEventMessage = Zenterix.IPC.WebView.Rpc.EventMessage;
using IpcLaunchArgs = Zenterix.IPC.WebView.Args.LaunchArgs;
using IpcMessageType = Zenterix.IPC.WebView.Enums.MessageType;
using LaunchArgs = belvawebview::EvneVik.WebView.Args.LaunchArgs;
using MessageType = belvawebview::EvneVik.WebView.Enums.MessageType;
using NavigateToUrlArgs = belvawebview::EvneVik.WebView.Args.NavigateToUrlArgs;
using RpcCall = Zenterix.IPC.WebView.Js.RpcCall;
using ScriptingObjectInvoker = uicomponent::Zenterix.UiComponent.WebView.ScriptingObjectInvoker;

namespace Zenterix.Tests
{
    public class WebViewProgramsTests
    {
        // BelvaTra.WebView.exe: its one argument as WebViewBaseProxy writes it, read as App.OnStartup reads it.
        [Fact]
        public void BelvaTraWebViewDecodesTheProxysLaunchArgument()
        {
            string arg = JceSerializer.ToString(new LaunchArgs
            {
                Url = "https://h5.example/page", ParentWindow = new IntPtr(0x1a2b), Width = 800, Height = 600,
                UserAgent = "ua", EnableOffScreen = true, LaunchGuid = "g1", MainProcessId = 4321, WebViewType = 1,
            });

            var launchArgs = JceSerializer.FromString<LaunchArgs>(arg);

            Assert.True(launchArgs.IsValid);
            Assert.Equal("https://h5.example/page", launchArgs.Url);
            Assert.Equal(0x1a2b, launchArgs.ParentWindow.ToInt32());
            Assert.True(launchArgs.EnableOffScreen);
            Assert.Equal("g1", launchArgs.LaunchGuid);
            Assert.Equal(4321, launchArgs.MainProcessId);
            Assert.True(launchArgs.IsMiniProgram);
        }

        // With no window to show in, App shuts down with InvalidParam.
        [Fact]
        public void LaunchArgumentWithoutParentWindowIsInvalid()
        {
            string arg = JceSerializer.ToString(new LaunchArgs { Url = "https://h5.example/page", Width = 10, Height = 10 });

            Assert.False(JceSerializer.FromString<LaunchArgs>(arg).IsValid);
        }

        // The proxy's NavigateToUrl, as the browser host's messenger reads it off the pipe, and the
        // RpcCallSyncRet answer it posts back for a sync message.
        [Fact]
        public void BelvaTraWebViewHandlesAProxyMessageAndAnswersIt()
        {
            NavigateToUrlArgs navigated = null;
            var handlers = new EventHandlers();
            handlers.OnHandle<NavigateToUrlArgs>(MessageType.NavigateToUrl, args => navigated = args);
            var sent = EventMessage.OfMessage(MessageType.NavigateToUrl, new NavigateToUrlArgs { Url = "https://h5.example/next", IsForceLoad = true });
            sent.MessageId = 7;

            var result = handlers.HandleEvent(JceSerializer.FromBytes<EventMessage>(JceSerializer.ToBytes(sent)));
            var answer = JceSerializer.FromBytes<HandleResult>(JceSerializer.ToBytes(result));

            Assert.Equal("https://h5.example/next", navigated.Url);
            Assert.True(navigated.IsForceLoad);
            Assert.True(answer.IsHandled);
            Assert.Equal(7, answer.Message.MessageId);
            Assert.Equal("https://h5.example/next", JceSerializer.FromBytes<NavigateToUrlArgs>(answer.Result).Url);
        }

        [Fact]
        public void MessageWithoutHandlerIsAnsweredUnhandled()
        {
            var result = new EventHandlers().HandleEvent(EventMessage.OfMessage(MessageType.ReloadUrl));

            Assert.False(result.IsHandled);
            Assert.Null(result.Result);
        }

        // Zenterix.WebView.exe: its one argument as 111's WebViewWindow writes it, read as App.OnStartup
        // reads it before it hands it to MainWindow (pipe, page, parent window, size).
        [Fact]
        public void ZenterixWebViewDecodesTheUiComponentsLaunchArgument()
        {
            string arg = JceSerializer.ToString(new IpcLaunchArgs
            {
                PipeName = "wv-pipe", Url = "https://h5.example/page", ParentWindow = new IntPtr(0x1a2b),
                Width = 799, Height = 600, UserAgent = "ua", InspectorPath = "",
            });

            var launchArgs = JceSerializer.FromString<IpcLaunchArgs>(arg);

            Assert.True(launchArgs.IsValid);
            Assert.Equal("wv-pipe", launchArgs.PipeName);
            Assert.Equal("https://h5.example/page", launchArgs.Url);
            Assert.Equal(0x1a2b, launchArgs.ParentWindow.ToInt32());
            Assert.Equal(799, launchArgs.Width);
            Assert.Equal(600, launchArgs.Height);
        }

        // The program BelvaTra.WebViewCtrl's WebViewBaseProxy starts (169's recharge, guard and noble windows,
        // 096's safe-verify window), read from the first ldstr of its static constructor: the proxy is a WPF
        // type, which does not load here.
        static string WebViewCtrlProxyProgram()
        {
            using var pe = new PEReader(File.OpenRead(Path.Combine(AppContext.BaseDirectory, "BelvaTra.WebViewCtrl.dll")));
            var md = pe.GetMetadataReader();
            var proxy = md.TypeDefinitions.Select(md.GetTypeDefinition).Single(t => md.GetString(t.Name) == "WebViewBaseProxy");
            var cctor = proxy.GetMethods().Select(md.GetMethodDefinition).Single(m => md.GetString(m.Name) == ".cctor");
            byte[] il = pe.GetMethodBody(cctor.RelativeVirtualAddress).GetILBytes();
            Assert.Equal(0x72, il[0]);
            return md.GetUserString(MetadataTokens.UserStringHandle(BitConverter.ToInt32(il, 1) & 0xFFFFFF));
        }

        // The proxy starts Zenterix.WebView.exe, whose start reads the proxy's argument (pipe "<guid>_pipe").
        [Fact]
        public void WebViewCtrlProxyStartsTheProgramThatDecodesItsArgument()
        {
            Assert.Equal(typeof(HostProcessMonitor).Assembly.GetName().Name + ".exe", WebViewCtrlProxyProgram());
            string arg = JceSerializer.ToString(new IpcLaunchArgs
            {
                Url = "https://h5.example/recharge", ParentWindow = new IntPtr(0x2b3c), Width = 640, Height = 480,
                PipeName = "0f1e_pipe", UserAgent = "ua", InspectorPath = "",
            });

            var launchArgs = JceSerializer.FromString<IpcLaunchArgs>(arg);

            Assert.True(launchArgs.IsValid);
            Assert.Equal("0f1e_pipe", launchArgs.PipeName);
            Assert.Equal("https://h5.example/recharge", launchArgs.Url);
        }

        // Zenterix.WebView.exe ends itself once the client process that started it is gone.
        [Fact]
        public void ZenterixWebViewNoticesTheHostProcessExit()
        {
            using var host = Process.Start(new ProcessStartInfo("sleep", "1") { UseShellExecute = false });
            using var exited = new ManualResetEventSlim();
            var monitor = new HostProcessMonitor(host.Id);
            monitor.OnHostProcessExit += (_, _) => exited.Set();

            monitor.Start();

            Assert.False(exited.Wait(500));
            Assert.True(exited.Wait(10000));
        }

        public class PageObject
        {
            public string Greet(string name, int times) => string.Concat(System.Linq.Enumerable.Repeat(name, times));
        }

        // Zenterix.UiComponent's WebViewWindow: the page calls a script object's method (RpcCall) and gets its value back.
        [Fact]
        public void UiComponentAnswersThePagesCallIntoAScriptObject()
        {
            var invoker = new ScriptingObjectInvoker();
            invoker.CreateScriptObject("external", new PageObject());
            var handlers = new IpcEventHandlers();
            handlers.OnHandle<RpcCall>(IpcMessageType.RpcCall, call => invoker.Invoke(call));
            var sent = IpcEventMessage.OfMessage(IpcMessageType.RpcCall, new RpcCall { Caller = "external", Name = "Greet", Args = new object[] { "ab", 3 } });
            sent.MessageId = 1;

            var answer = JceSerializer.FromBytes<RpcCall>(handlers.HandleEvent(JceSerializer.FromBytes<IpcEventMessage>(JceSerializer.ToBytes(sent))).Result);

            Assert.Equal("ababab", answer.RetValue);
            Assert.Null(answer.Exception);
        }

        [Fact]
        public void CallWithWrongArgumentCountReturnsTheError()
        {
            var invoker = new ScriptingObjectInvoker();
            invoker.CreateScriptObject("external", new PageObject());
            var call = new RpcCall { Caller = "external", Name = "Greet", Args = new object[] { "ab" } };

            invoker.Invoke(call);

            Assert.Null(call.RetValue);
            Assert.Contains("Parameter Count Invalid", call.Exception);
        }
    }
}
