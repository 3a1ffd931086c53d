extern alias gameservice;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.Win32;
using Xunit;
using gameservice::Zenterix.GameService.GameService.Models;
using gameservice::Zenterix.GameService.GameService.Models.Requests;
using gameservice::Zenterix.GameService.GameService.Services;
using GameState = gameservice::Zenterix.GameService.GameService.Models.Requests.GameState;

namespace Zenterix.Tests
{
    public class GameServiceTests
    {
        private static (GameService service, List<(string group, string json)> pushed) NewService()
        {
            var pushed = new List<(string, string)>();
            return (new GameService(new GamePusher((group, json) => pushed.Add((group, json)))), pushed);
        }

        // "gamecenter@getAppGameStatus": a game the library lacks answers None, but a desktop game
        // without a detect script counts as installed.
        [Fact]
        public void GameStateRequestIsAnsweredForGamesOutsideTheLibrary()
        {
            var (service, _) = NewService();

            var request = JsonSerializer.Deserialize<GameStateRequest>("{\"gameType\":1,\"gameUniqueId\":\"m_1\",\"gameId\":\"1\",\"appJson\":\"\"}");
            GameState mobile = service.GetGameState(request);
            GameState pc = service.GetGameState(new GameStateRequest { GameType = GameTypeEnum.PCGame, GameUniqueId = "pc_2", GameId = "2", AppJson = "{\"PCGameType\":0}" });

            Assert.Equal("m_1", mobile.GameUniqueId);
            Assert.Equal(GameStatusEnum.None, mobile.GameStatus);
            Assert.Equal(GameStatusEnum.Installed, pc.GameStatus);
        }

        // "gamecenter@handleGameServiceGroup": registering the engine group pushes its state at once;
        // a group no page registered gets nothing.
        [Fact]
        public void RegisteredEngineGroupGetsTheEngineStatePushed()
        {
            var (service, pushed) = NewService();

            service.RegisterGameStateGroup(GamePusher.LibraryListChangedGroupName, false);
            Assert.Empty(pushed);

            service.RegisterGameStateGroup(GamePusher.EngineStateGroupName, true);

            var (group, json) = Assert.Single(pushed);
            Assert.Equal("gamecenter@updateYYBDownLoad", group);
            var state = JsonSerializer.Deserialize<EngineState>(json);
            Assert.Equal(EngineStatusEnum.None, state.EngineStatus);
            Assert.Contains("\"engineStatus\":0", json);
        }

        // "gamecenter@handleGameCommands": the page's arguments become the game's info, the
        // attribution copied; without one it stays null.
        [Fact]
        public void GameCommandArgumentsBecomeGameInfo()
        {
            var request = JsonSerializer.Deserialize<GameCommandRequest>(
                "{\"commandType\":0,\"source\":0,\"gameUniqueId\":\"m_9\",\"gameId\":\"9\",\"gameName\":\"G\",\"gameType\":1," +
                "\"appJson\":\"{}\",\"attributionInfo\":{\"channel\":\"live\",\"anchorUid\":\"42\"}}");

            var info = new GameInfo(request);
            request.AttributionInfo.Channel = "changed";

            Assert.Equal(GameCommandTypeEnum.Auto, request.CommandType);
            Assert.Equal("m_9", info.GameUniqueId);
            Assert.Equal(GameTypeEnum.MobileGame, info.GameType);
            Assert.Equal("live", info.AttributionInfo.Channel);
            Assert.Equal("42", info.AttributionInfo.AnchorUid);
            Assert.Null(new GameInfo(new GameCommandRequest { GameUniqueId = "m_8" }).AttributionInfo);
        }

        // The detect script's registry query is read so the install can be checked without running it.
        [Fact]
        public void DetectScriptRegistryQueryIsParsed()
        {
            var info = new PCGameInstallDetectInfo();
            info.AnalyzeRegKeyInfo("@echo off\r\nfor /f \"tokens=2*\" %%a in ('reg query \"HKCU\\Software\\Game Co\\Game\" /v InstallPath') do set p=%%b\r\nif exist \"%p%\\game.exe\" exit 2000\r\n");

            Assert.Equal(RegistryHive.CurrentUser, info.eRegTopNode);
            Assert.Equal("Software\\Game Co\\Game", info.sRegPath);
            Assert.Equal("InstallPath", info.sRegKey);
            Assert.Equal("game.exe", info.sExeName);

            var none = new PCGameInstallDetectInfo();
            none.AnalyzeRegKeyInfo("exit 2001");
            Assert.Equal("", none.sRegPath);
        }
    }
}
