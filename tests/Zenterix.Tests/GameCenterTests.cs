extern alias gamecenter;
extern alias gamecenterroom;
extern alias gameserver;
extern alias gamecentermain;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Wup;
using gameserver::Zenterix.GameServerProxy.IPC;
using Xunit;
using gamecenter::Zenterix.GameCenterProxy;
using gamecenterroom::ShareGameCenterMsg;
using gamecenterroom::ShareGameCenterMsg.CrossMsg;
using gamecenterroom::Zenterix.GameCenterRoom.GameButton.ViewModel;
using AppStateEnum = gamecenterroom::Zenterix.GameCenterRoom.Model.AppStateEnum;
using BelvaTra.Net;
using GameCardVm = gamecentermain::Zenterix.GameCenter.View.GameCard.ViewModel.GameCardVm;
using GetPcMainPageHotGameListReq = gamecentermain::GameRecommend.GetPcMainPageHotGameListReq;
using GetPcMainPageHotGameListRsp = gamecentermain::GameRecommend.GetPcMainPageHotGameListRsp;
using PcMainPageHotGameInfo = gamecentermain::GameRecommend.PcMainPageHotGameInfo;

namespace Zenterix.Tests
{
    public class GameCenterTests
    {
        // Zenterix.GameCenter.dll is not beside the tests, as when 093 is missing from the client:
        // the home page, the watch page and the anchor card then hide the game entry and the emulator card.
        [Fact]
        public void ProxyAnswersEachSupportKeyFalseWithoutTheGameCenter()
        {
            var bus = new BusImpl();
            bus.SetGameCenterPlugin(null);
            var v1 = new Dictionary<string, object> { { "GetSupportGameCenterV1", null } };
            var v2 = new Dictionary<string, object> { { "GetSupportGameCenterV2", "1.8.0" } };
            var emulator = new Dictionary<string, object> { { "GetSupportEmulator", null } };
            var other = new Dictionary<string, object> { { "LoadGameCardView", null } };

            bus.AnswerBusData(v1);
            bus.AnswerBusData(v2);
            bus.AnswerBusData(emulator);
            bus.AnswerBusData(other);

            Assert.False((bool)v1["SupportGameCenterV1"]);
            Assert.False((bool)v2["SupportGameCenterV2"]);
            Assert.False((bool)emulator["GetSupportEmulator"]);
            Assert.Single(other);
        }

        // A live-room game button: the app game is cached by package name, and the game center's
        // answer over the pipe sets the state the button reports.
        [Fact]
        public void RoomButtonFollowsTheGameCenterStateOfItsAppGame()
        {
            var msg = new GameBusinessMsgInfo { AppGameInfo = new GameManageModel { GameType = 1, PackageName = "com.test.room" } };
            var first = GameBtnManager.Instance.GetGameBusinessInfo(msg);
            var second = GameBtnManager.Instance.GetGameBusinessInfo(msg);
            Assert.Same(first.AppGameInfo, second.AppGameInfo);
            Assert.Equal("download", GameBtnManager.Instance.GetButtonReportName(first.AppGameInfo, false));

            GameBtnManager.Instance.HandleCrossInsertGameRsp(new CrossInsertGameRsp
            {
                tGameState = new CrossGameStateInfo { sPackageName = "com.test.room", eGameState = GameState.Downloading, fDownloadProgress = 40 }
            });

            Assert.Equal(AppStateEnum.Downloading, first.AppGameInfo.AppState);
            Assert.Equal(40, first.AppGameInfo.DownloadProgress);
            Assert.Equal("pause", GameBtnManager.Instance.GetButtonReportName(first.AppGameInfo, false));
            Assert.Equal("qrcode", GameBtnManager.Instance.GetButtonReportName(first.AppGameInfo, true));
        }

        [Fact]
        public void RoomButtonOfAMiniGameIsReadyToPlayAndNotCached()
        {
            var msg = new GameBusinessMsgInfo { AppGameInfo = new GameManageModel { GameType = 5, GameId = "mg1" } };
            var first = GameBtnManager.Instance.GetGameBusinessInfo(msg);
            var second = GameBtnManager.Instance.GetGameBusinessInfo(msg);

            Assert.NotSame(first.AppGameInfo, second.AppGameInfo);
            Assert.StartsWith("Zenterix_5_", first.AppGameInfo.PackageName);
            Assert.Equal("play", GameBtnManager.Instance.GetButtonReportName(first.AppGameInfo, false));
        }

        // The game server's pipe: a request goes out framed with its id, and the answer carrying the
        // same id reaches the request's callback.
        [Fact]
        public async Task GameServerRequestIsAnsweredThroughItsCallback()
        {
            var name = "gameserver-test-" + Guid.NewGuid().ToString("N");
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20));
            using var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var accepted = server.WaitForConnectionAsync(cts.Token);
            var client = new PipeClient(name);
            await client.ConnectAsync();
            await accepted;

            var answered = new TaskCompletionSource<ResponseCommand>();
            client.Request(new InstallAppReq { PkgName = "com.test.app" }, Protocol.InstallApp, rsp => answered.TrySetResult(rsp));

            var len = new byte[4];
            await server.ReadExactlyAsync(len, cts.Token);
            var body = new byte[BinaryPrimitives.ReadInt32BigEndian(len)];
            await server.ReadExactlyAsync(body, cts.Token);
            var sent = WupHelper.ByteToResp<RequestCommand>(body);
            Assert.Equal(Protocol.InstallApp, sent.FuncName);
            Assert.Equal("com.test.app", WupHelper.ByteToResp<InstallAppReq>(sent.Data).PkgName);

            var reply = WupHelper.RespToBytes(new ResponseCommand { RequestId = sent.RequestId, Data = new byte[] { 7 } });
            var frame = new byte[reply.Length + 4];
            BinaryPrimitives.WriteInt32BigEndian(frame, reply.Length);
            reply.CopyTo(frame, 4);
            await server.WriteAsync(frame, cts.Token);

            var got = await answered.Task.WaitAsync(cts.Token);
            Assert.Equal(sent.RequestId, got.RequestId);
            Assert.Equal(new byte[] { 7 }, got.Data);
            client.Disconnected();
        }

        [Fact]
        public async Task GameServerPipeClosingAnswersThePendingRequestWithAnError()
        {
            var name = "gameserver-test-" + Guid.NewGuid().ToString("N");
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20));
            var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var accepted = server.WaitForConnectionAsync(cts.Token);
            var client = new PipeClient(name);
            await client.ConnectAsync();
            await accepted;

            var answered = new TaskCompletionSource<ResponseCommand>();
            client.Request(new InstallAppReq { PkgName = "com.test.app" }, Protocol.InstallApp, rsp => answered.TrySetResult(rsp));
            var len = new byte[4];
            await server.ReadExactlyAsync(len, cts.Token);
            server.Dispose();

            var got = await answered.Task.WaitAsync(cts.Token);
            Assert.Equal(1, got.CommandType);
            Assert.False(client.IsConnected());
        }
    
        // The game center's hot games (its home page cards): the request goes to GameBizUI, and
        // each game of the answer is registered with the game center under its type.
        [Fact]
        public void HotGameListRequestIsSentAndItsAnswerFillsTheCards()
        {
            UniPacket sent = WupHelper.MakeupPacket(GameCardVm.BuildHotGameListReq(null).reqPack.Encode());
            Assert.Equal("GameBizUI", sent.ServantName);
            Assert.Equal("getPcMainPageHotGameList", sent.FuncName);
            Assert.Equal(3, WupHelper.PacketToReq<GetPcMainPageHotGameListReq>(sent).version);

            var answer = new UniPacket { ServantName = "GameBizUI", FuncName = "getPcMainPageHotGameList" };
            answer.Put("", 0);
            answer.Put("tRsp", new GetPcMainPageHotGameListRsp
            {
                code = 0,
                hotList = new List<PcMainPageHotGameInfo>
                {
                    new PcMainPageHotGameInfo { gameId = 71, gameName = "Web Hot", gameType = 2, postStatus = 1, logo = "", apkInfo = "", adrPackageName = "", adrVersionName = "", actName = "", mainPicUrl = "", tags = new List<string> { "casual" } },
                },
            });
            var cards = new GameCardVm();
            var list = cards.HandleHotGameListRsp(new TafRsp { iSuccess = 0, rspPack = WupHelper.MakeupPacket(answer.Encode()) });

            Assert.Single(list);
            Assert.Same(list[0], cards.HotGameList[0]);
            Assert.Equal(("Web Hot", 71L, "casual"), (list[0].GameName, list[0].GameId, list[0].GameTags[0]));
            Assert.Equal(2, (int)list[0].AppGameInfo.GameType);
            Assert.Equal("71", list[0].AppGameInfo.GameId);
        }

        [Fact]
        public void FailedHotGameListAnswerKeepsTheCards()
        {
            var cards = new GameCardVm();
            Assert.Null(cards.HandleHotGameListRsp(new TafRsp { iSuccess = -1 }));
            Assert.Empty(cards.HotGameList);
        }

        // The engine SDK lists the installed apps under the JSON names of 032's SdkAppInfo; the
        // game center (093) reads the same list into its InstalledApp.
        [Fact]
        public void SdkListOfInstalledAppsFillsTheGameCentersInstalledApps()
        {
            var sdkList = System.Text.Json.JsonSerializer.Serialize(new List<gameserver::Zenterix.GameServerProxy.Models.SdkAppInfo>
            {
                new() { PackageName = "com.test.app", Icon = "http://icon", VersionCode = "12", VersionName = "1.2" },
            });

            var apps = System.Text.Json.JsonSerializer.Deserialize<List<gamecentermain::Zenterix.GameCenter.ExternalModule.InstalledApp>>(sdkList);

            Assert.Equal(("com.test.app", "http://icon", "12", "1.2"), (apps[0].PkgName, apps[0].Icon, apps[0].VersionCode, apps[0].VersionName));
        }
    }
}
