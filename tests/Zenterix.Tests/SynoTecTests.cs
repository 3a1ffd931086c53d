extern alias advertise;
extern alias synotec;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Wup;
using Wup.Jce;
using Xunit;
using AppletClient = synotec::SynoTec.AppletClient;
using AppletMsg = VelreNex.Applet.AppletMsg;
using AppletProtocalMsgID = synotec::SynoTec.AppletProtocalMsgID;
using AppletServerConfig = synotec::VelreNex.Applet.AppletServerConfig;
using BeginLiving = advertise::VelreNex.WelriVo.BeginLiving;
using CenterInfo = synotec::SynoTec.MsgBus.CenterInfo;
using DataArgs = global::FXPipeWrapper.IO.DataArgs;
using NetRsp = advertise::VelreNex.NORRORIA.SecPack.NetRsp;
using DataClientStream = global::FXPipeWrapper.IO.DataClientStream;
using NetSignalMsg = synotec::VelreNex.Applet.NetSignalMsg;
using NetSignalMsgType = synotec::VelreNex.Applet.NetSignalMsgType;
using OnSignalled = synotec::VelreNex.Applet.OnSignalled;
using PopupConfigInfo = synotec::VelreNex.Applet.PopupConfigInfo;
using PrimaryPackType = advertise::VelreNex.NORRORIA.PrimaryPackType;
using PrimaryProtocol = synotec::VelreNex.NORRORIA.PrimaryProtocol;
using SignalProxy = synotec::SynoTec.Model.SignalProxy;
using VapGiftManager = synotec::SynoTec.Gift.Effect.VapGift.VapGiftManager;

namespace Zenterix.Tests
{
    /// <summary>
    /// SynoTec.exe's end of the applet pipe: frames as the main client sends them, read by
    /// AppletClient's pipe handler. Its start (App_Startup) is a WPF Application's and is not run here.
    /// </summary>
    public class SynoTecTests
    {
        private static void Receive(JceStruct jce, PrimaryPackType type, string secPck = null)
        {
            var frame = WupHelper.RespToBytes(new PrimaryProtocol
            {
                iUrl = (int)type,
                sSecPck = secPck ?? jce.GetType().ToString(),
                vData = WupHelper.RespToBytes(jce).ToList()
            });
            var onMessage = typeof(AppletClient).GetMethod("OnServerMessage", BindingFlags.Instance | BindingFlags.NonPublic);
            onMessage.Invoke(AppletClient.Instance, new object[] { null, new DataArgs(ref frame, frame.Length, 0) });
        }

        private static AppletMsg Msg(AppletProtocalMsgID id, JceStruct data)
        {
            return new AppletMsg { iMsgType = (int)id, vData = WupHelper.RespToBytes(data).ToList() };
        }

        [Fact]
        public void BeginLivingEntersTheRoomAndLeavingClearsIt()
        {
            Receive(Msg(AppletProtocalMsgID.kMsg_OnBeginLiving, new BeginLiving { bEnter = true, lPid = 4242, sPNick = "anchor", iLiving = 1, iGameId = 7 }), PrimaryPackType.kSecPackTypeApplet);

            Assert.Equal(4242, CenterInfo.Instance.lRoomPid);
            Assert.Equal("anchor", CenterInfo.Instance.sRoomPresenterNick);
            Assert.True(CenterInfo.Instance.bRoomLiving);
            Assert.True(VapGiftManager.Instance.bInRoom);

            Receive(Msg(AppletProtocalMsgID.kMsg_OnBeginLiving, new BeginLiving { bEnter = false }), PrimaryPackType.kSecPackTypeApplet);

            Assert.Equal(0, CenterInfo.Instance.lRoomPid);
            Assert.False(VapGiftManager.Instance.bInRoom);
        }

        [Fact]
        public void ServerConfigSetsTheFrameTimeByArea()
        {
            var config = new AppletServerConfig
            {
                iSyncWindowMinLevel = 10,
                vPopupConfig = new List<PopupConfigInfo>
                {
                    new PopupConfigInfo { iResolution = 1000, iOneFrameMs = 40 },
                    new PopupConfigInfo { iResolution = 5000, iOneFrameMs = 60 },
                }
            };
            Receive(Msg(AppletProtocalMsgID.kMsg_ServerCitInfoNotice, config), PrimaryPackType.kSecPackTypeApplet);

            Assert.Equal(40, CenterInfo.Instance.GetRefreshLimitsByResolution(500));
            Assert.Equal(60, CenterInfo.Instance.GetRefreshLimitsByResolution(3000));
            Assert.Equal(60, CenterInfo.Instance.GetRefreshLimitsByResolution(90000));
        }

        [Fact]
        public void AFrameNamingAnotherStructIsDropped()
        {
            Receive(Msg(AppletProtocalMsgID.kMsg_OnBeginLiving, new BeginLiving { bEnter = true, lPid = 99 }), PrimaryPackType.kSecPackTypeApplet, "VelreNex.Applet.OpenApplet");

            Assert.NotEqual(99, CenterInfo.Instance.lRoomPid);
        }

        [Fact]
        public void SignalPushReachesTheSignalProxy()
        {
            var received = 0;
            Action<OnSignalled> onSignalled = (s) => received++;
            SignalProxy.Instance.Signalled += onSignalled;
            try
            {
                Receive(new NetSignalMsg { iMsgType = (int)NetSignalMsgType.OnSignalled, vData = WupHelper.RespToBytes(new OnSignalled()).ToList() }, PrimaryPackType.kSecPackTypeNetSignal);
                Receive(new NetSignalMsg { iMsgType = (int)NetSignalMsgType.RegisterSignal, vData = WupHelper.RespToBytes(new OnSignalled()).ToList() }, PrimaryPackType.kSecPackTypeNetSignal);
            }
            finally
            {
                SignalProxy.Instance.Signalled -= onSignalled;
            }
            Assert.Equal(1, received);
        }

        [Fact]
        public void SignalThreadGoesOnAfterAHandlerFails()
        {
            // Start runs it once the pipe is up; here it is started without a pipe.
            typeof(AppletClient).GetMethod("RunSignalLogic", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(AppletClient.Instance, null);
            var received = 0;
            Action<NetRsp> onRsp = (r) =>
            {
                if (r.iReqId == 1)
                    throw new InvalidOperationException();
                received++;
            };
            SignalProxy.Instance.NetRspReceived += onRsp;
            try
            {
                Receive(new NetRsp { iReqId = 1 }, PrimaryPackType.kSecPackTypeNet);
                Receive(new NetRsp { iReqId = 2 }, PrimaryPackType.kSecPackTypeNet);
                Assert.True(SpinWait.SpinUntil(() => received == 1, 5000));
            }
            finally
            {
                SignalProxy.Instance.NetRspReceived -= onRsp;
            }
        }

        [Fact]
        public void PipeFrameWrittenInTwoPiecesArrivesWhole()
        {
            string name = "synotec_" + Guid.NewGuid().ToString("N");
            using var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var got = new BlockingCollection<byte[]>();
            var client = new DataClientStream(name);
            client.EventMessage += (sender, args) => got.Add(args.byteBuf);
            Task.Run(() => client.CreateAndConnect());
            server.WaitForConnection();

            byte[] payload = Enumerable.Range(1, 10).Select(i => (byte)i).ToArray();
            byte[] frame = BitConverter.GetBytes(payload.Length + 4).Concat(payload).ToArray();
            server.Write(frame, 0, 9);
            server.Flush();
            Thread.Sleep(300);
            server.Write(frame, 9, frame.Length - 9);
            server.Write(BitConverter.GetBytes(6).Concat(new byte[] { 7, 8 }).ToArray());
            server.Flush();

            Assert.True(got.TryTake(out var first, 5000));
            Assert.Equal(payload, first);
            Assert.True(got.TryTake(out var second, 5000));
            Assert.Equal(new byte[] { 7, 8 }, second);
        }

        [Fact]
        public void DataPipeThatCannotBeOpenedFailsTheConnect()
        {
            // A failed handshake yields an empty data pipe name.
            var client = new DataClientStream("");

            Assert.ThrowsAny<Exception>(() => client.CreateAndConnect());
        }
    }
}
