extern alias appletproxy;
extern alias homepage;
extern alias synotec;
using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using Wup;
using Wup.Jce;
using Xunit;
using Zenterix.AppletLiveProxy;
using Zenterix.AppletLiveProxy.MiniProgram.Ext;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;
using ZENTERIX;
using AppletBusImpl = appletproxy::Zenterix.AppletProxy.AppletBusImpl;
using AppletProtocalMsgID = synotec::SynoTec.AppletProtocalMsgID;
using AppletWebTokenUrlReq = homepage::VelreNex.Applet.AppletWebTokenUrlReq;
using AppletWebTokenUrlRsp = homepage::VelreNex.Applet.AppletWebTokenUrlRsp;

namespace Zenterix.Tests
{
    public class AppletProxyTests
    {
        private static byte[] Frame(JceStruct jce, PrimaryPackType type)
        {
            return WupHelper.RespToBytes(new PrimaryProtocol
            {
                iUrl = (int)type,
                sSecPck = jce.GetType().ToString(),
                vData = WupHelper.RespToBytes(jce).ToList()
            });
        }

        private static RpcControlMsg WebViewMsg(string guid, WebControlMessageType type, JceStruct args)
        {
            return new RpcControlMsg { sGuid = guid, iMsgType = (int)type, vData = WupHelper.RespToBytes(args).ToList() };
        }

        /// <summary>The AppletMsg of a frame, as SynoTec's AppletClient takes it before its DoAppletMsg switch.</summary>
        private static AppletMsg SentAppletMsg(byte[] frame)
        {
            var protocol = WupHelper.ByteToResp<PrimaryProtocol>(frame);
            Assert.Equal((int)PrimaryPackType.kSecPackTypeApplet, protocol.iUrl);
            Assert.Equal(typeof(AppletMsg).ToString(), protocol.sSecPck);
            return WupHelper.ByteToResp<AppletMsg>(protocol.vData.ToArray());
        }

        [Fact]
        public void SentStructIsFramedAsTheAppletClientReadsIt()
        {
            var sent = new List<byte[]>();
            var service = new AppletService(sent.Add);

            service.ToSendClient(new CloseWebViewReq { guid = "g1" }, PrimaryPackType.kSecPackTypeApplet, false);

            var msg = SentAppletMsg(Assert.Single(sent));
            Assert.Equal((int)AppletProtocalMsgID.kMsg_CloseWebViewReq, msg.iMsgType);
            Assert.Equal("g1", WupHelper.ByteToResp<CloseWebViewReq>(msg.vData.ToArray()).guid);
        }

        [Fact]
        public void BusPostForTheAppletClientReachesItUnchangedAndTheMainClientsOwnDoesNot()
        {
            var sent = new List<byte[]>();
            var bus = new AppletBusImpl(new AppletService(sent.Add));
            bus.RegiserMsg();
            var open = new OpenRenraVelWeb { sUrl = "https://act.example/task", bUseToken = true };
            try
            {
                MsgService.CrossRecv(typeof(OpenRenraVelWeb).ToString(), WupHelper.RespToBytes(open).ToList());
                MsgService.CrossRecv(typeof(ShowRecharge).ToString(), WupHelper.RespToBytes(new ShowRecharge { iMode = 3 }).ToList());
            }
            finally
            {
                MsgService.UnRegister(bus);
            }

            var msg = SentAppletMsg(Assert.Single(sent));
            Assert.Equal((int)AppletProtocalMsgID.kMsg_OnOpenRenraVelWeb, msg.iMsgType);
            Assert.Equal(WupHelper.RespToBytes(open), msg.vData.ToArray());
        }

        [Fact]
        public void WebTokenRequestIsAnsweredWithItsTaskAndTheTokenAddress()
        {
            var sent = new List<byte[]>();
            var service = new AppletService(sent.Add);
            var req = new AppletWebTokenUrlReq { sTaskId = "task-7", sReqUrl = "https://pay.example/?a=1" };
            LoginService.Instance.FuncWebtokenUri = url => url + "&token=t1";
            try
            {
                service.DoClientMessage(Frame(new AppletMsg
                {
                    iMsgType = (int)synotec::VelreNex.Applet.AppletMsgType.WebTokenUrlReq,
                    vData = WupHelper.RespToBytes(req).ToList()
                }, PrimaryPackType.kSecPackTypeApplet));
            }
            finally
            {
                LoginService.Instance.FuncWebtokenUri = null;
            }

            var msg = SentAppletMsg(Assert.Single(sent));
            Assert.Equal((int)AppletProtocalMsgID.kMsg_GetRechargeWebToeknRsp, msg.iMsgType);
            var rsp = WupHelper.ByteToResp<AppletWebTokenUrlRsp>(msg.vData.ToArray());
            Assert.Equal("task-7", rsp.sTaskId);
            Assert.Equal("https://pay.example/?a=1&token=t1", rsp.sRspUrl);
        }

        [Fact]
        public void OpenedWebViewGetsItsWindowOrItsError()
        {
            string guid = Guid.NewGuid().ToString();
            int hwnd = 0;
            string error = null;
            CefViewHelp.Instance.InsertWebView(new WebviewInfo { guid = guid, actCreateSuccend = h => hwnd = h, actOnLoadingError = e => error = e });
            var service = new AppletService(b => { });

            service.DoClientMessage(Frame(new OpenWebViewRsp { guid = guid, bLoadSuccend = true, wndHandle = new IntPtr(0x1234) }, PrimaryPackType.kSecPackTypeApplet));
            Assert.Equal(0x1234, hwnd);
            Assert.Null(error);

            service.DoClientMessage(Frame(new OpenWebViewRsp { guid = guid, bLoadSuccend = false, sReserve = "no cef" }, PrimaryPackType.kSecPackTypeApplet));
            Assert.Equal("no cef", error);
            CefViewHelp.Instance.CloseWebView(guid);
        }

        [Fact]
        public void WebViewEventsReachTheCallbacksOfTheirViewOnly()
        {
            string guid = Guid.NewGuid().ToString();
            var seen = new List<string>();
            CefViewHelp.Instance.InsertWebView(new WebviewInfo
            {
                guid = guid,
                actOnTitleChanged = t => seen.Add("title " + t),
                actLoadStateChanged = l => seen.Add("loading " + l),
                ActOnWebsiteNotice = (c, e) => seen.Add("notice " + c + " " + e)
            });
            var service = new AppletService(b => { });

            service.DoClientMessage(Frame(WebViewMsg(guid, WebControlMessageType.TitleChanged, new CommandRpcArgs { sGuid = guid, sExt = "Room" }), PrimaryPackType.kSecPackTypeAppletWebViewMsg));
            service.DoClientMessage(Frame(WebViewMsg(guid, WebControlMessageType.LoadStateChange, new CommandLoadStateChangeArgs { sGuid = guid, LoadState = true }), PrimaryPackType.kSecPackTypeAppletWebViewMsg));
            service.DoClientMessage(Frame(WebViewMsg(guid, WebControlMessageType.DoWebsiteH5Notice, new CommandRpcArgs { sGuid = guid, sCommand = "close", sExt = "{}" }), PrimaryPackType.kSecPackTypeAppletWebViewMsg));
            // Another view's event and one for a closed view change nothing.
            service.DoClientMessage(Frame(WebViewMsg("other", WebControlMessageType.TitleChanged, new CommandRpcArgs { sGuid = "other", sExt = "x" }), PrimaryPackType.kSecPackTypeAppletWebViewMsg));
            CefViewHelp.Instance.CloseWebView(guid);
            service.DoClientMessage(Frame(WebViewMsg(guid, WebControlMessageType.TitleChanged, new CommandRpcArgs { sGuid = guid, sExt = "late" }), PrimaryPackType.kSecPackTypeAppletWebViewMsg));

            Assert.Equal(new[] { "title Room", "loading True", "notice close {}" }, seen);
        }

        [Fact]
        public void LostClientIsReportedAsACrashToEveryOpenView()
        {
            string guid = Guid.NewGuid().ToString();
            int crash = 0;
            CefViewHelp.Instance.InsertWebView(new WebviewInfo { guid = guid, ActOnCrash = c => crash = c });

            CefViewHelp.Instance.OnClientLost(2);
            CefViewHelp.Instance.CloseWebView(guid);
            CefViewHelp.Instance.OnClientLost(3);

            Assert.Equal(2, crash);
        }

        public class ProxyStandIn
        {
            public readonly List<RpcControlMsg> Received = new List<RpcControlMsg>();

            public void ReceiveMessage(RpcControlMsg msg)
            {
                Received.Add(msg);
            }
        }

        [Fact]
        public void ControlMessageGoesToTheProxyBoundToItsGuidUntilRemoved()
        {
            var proxy = new ProxyStandIn();
            var service = new AppletService(b => { });
            var msg = new RpcControlMsg { sGuid = "mini", iMsgType = (int)RpcControlMessageType.SetLayout, vData = WupHelper.RespToBytes(new SetLayoutArgs()).ToList() };

            service.BindMiniProgramProxy("mini", proxy);
            service.DoClientMessage(Frame(msg, PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg));
            service.RemoveMiniProgramProxy("mini");
            service.DoClientMessage(Frame(msg, PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg));

            Assert.Equal((int)RpcControlMessageType.SetLayout, Assert.Single(proxy.Received).iMsgType);
        }

        [Fact]
        public void ControlMessageKeepsAnInternalIdPastTheIntRange()
        {
            var proxy = new ProxyStandIn();
            var service = new AppletService(b => { });
            var msg = new RpcControlMsg { sGuid = "mini", lInternalId = 5000000000L, iMsgType = (int)RpcControlMessageType.SetLayout, vData = WupHelper.RespToBytes(new SetLayoutArgs()).ToList() };

            service.BindMiniProgramProxy("mini", proxy);
            service.DoClientMessage(Frame(msg, PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg));

            Assert.Equal(5000000000L, Assert.Single(proxy.Received).lInternalId);
        }

        private static ExtMain Extension(int versionType)
        {
            return new ExtMain
            {
                extFrontDomain = "https://ext.example/",
                extVersionDetail = new ExtVersion
                {
                    extVersionType = versionType,
                    extTestUri = "https://test.example/app/",
                    extEndpoints = new List<ExtComEndpoint>
                    {
                        new ExtComEndpoint { extType = "pc_panel", extViewerPath = "panel.html" },
                        new ExtComEndpoint { extType = "pc_fullscreen", extViewerPath = "full.html" }
                    }
                }
            };
        }

        [Fact]
        public void ExtensionUrlIsTheReleaseOrTestAddressOfItsEndpoint()
        {
            Assert.Equal("https://ext.example/panel.html", new ExtMainTypeInfo(Extension(0)).GetUrl());
            Assert.Equal("https://test.example/app/full.html", new ExtMainTypeInfo(Extension(1), "PC_FULLSCREEN").GetUrl());
        }

        [Fact]
        public void UnknownEndpointTypeKeepsTheCurrentOne()
        {
            var info = new ExtMainTypeInfo(Extension(0));

            Assert.False(info.ReSetExtType("pc_popup"));
            Assert.Equal("pc_panel", info.ExtType);
            Assert.True(info.ReSetExtType("pc_fullscreen"));
            Assert.Equal("https://ext.example/full.html", info.GetUrl());
        }
    }
}
