extern alias belvawebview;
extern alias uicomponent;
extern alias zenterixwebview;

using System;
using System.Diagnostics;
using System.Threading;
using BelvaTra.WebViewCtrl;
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

        // The argument as written with its page left unset (LaunchArgs.IsValid checks only the parent window).
        [Fact]
        public void ZenterixWebViewDecodesALaunchArgumentWithoutUrl()
        {
            string arg = JceSerializer.ToString(new IpcLaunchArgs { PipeName = "wv-pipe", ParentWindow = new IntPtr(0x1a2b), Width = 10, Height = 10 });

            var launchArgs = JceSerializer.FromString<IpcLaunchArgs>(arg);

            Assert.True(launchArgs.IsValid);
            Assert.Equal("wv-pipe", launchArgs.PipeName);
            Assert.Null(launchArgs.Url);
        }

        // The script a by-name RpcCall runs, on a machine whose culture writes a decimal comma.
        [Fact]
        public void RpcCallScriptKeepsTheDecimalPointOfANumber()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("return setVolume(0.5,'a')", new RpcCall { Name = "setVolume", Args = new object[] { 0.5, "a" } }.GetFunctionCode());
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        // 034's windowed proxy (169's recharge and noble windows, 096's safe-verify window) starts Zenterix.WebView.exe,
        // whose start reads the proxy's argument (pipe "<guid>_pipe").
        [Fact]
        public void WebViewCtrlProxyStartsTheProgramThatDecodesItsArgument()
        {
            var info = RendererLaunch.StartInfo(false, "0f1e", "https://h5.example/recharge", new IntPtr(0x2b3c), 640, 480, "ua", "");

            var launchArgs = JceSerializer.FromString<IpcLaunchArgs>(info.Arguments);

            Assert.Equal(typeof(HostProcessMonitor).Assembly.GetName().Name + ".exe", info.FileName);
            Assert.True(launchArgs.IsValid);
            Assert.Equal("0f1e_pipe", launchArgs.PipeName);
            Assert.Equal("https://h5.example/recharge", launchArgs.Url);
        }

        // 034's off-screen proxy (WebViewOsr) starts BelvaTra.WebView.exe, whose App reads the argument as
        // off-screen (WebViewOsrBrowser) on the proxy's guid, and watches the starting process.
        [Fact]
        public void WebViewCtrlOffScreenProxyStartsTheOffScreenRenderer()
        {
            var info = RendererLaunch.StartInfo(true, "0f1e", "https://h5.example/guard", new IntPtr(0x2b3c), 640, 480, "ua", "");

            var launchArgs = JceSerializer.FromString<LaunchArgs>(info.Arguments);

            Assert.Equal(typeof(LaunchArgs).Assembly.GetName().Name + ".exe", info.FileName);
            Assert.True(launchArgs.IsValid);
            Assert.True(launchArgs.EnableOffScreen);
            Assert.Equal("0f1e", launchArgs.LaunchGuid);
            Assert.Equal(Environment.ProcessId, launchArgs.MainProcessId);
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
