extern alias update;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using Xunit;
using Zenterix.MsgBus;
using Zenterix.SettingModel.ViewModel;

namespace Zenterix.Tests
{
    /// <summary>
    /// The "model" generation's settings (129) and match page (142).
    /// </summary>
    public class SettingMatchModelTests
    {
        [Fact]
        public async Task Settings_AsksTheUpdateAndShowsTheRedPointUntilClickedForThatVersion()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();

            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            string oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                var vm = SettingViewModel.Instance;
                string version = "9." + Environment.TickCount64;
                var pending = http.GetContextAsync();
                vm.InitUpdateStatus();
                var (ctx, _) = await LoopbackWup.NextAsync(http, pending, "mobileui");

                var answer = WupHelper.MakeupPacket(new ZENTERIX.GetMobileUpdateInfoRsp { iIsUpdate = 1, iIsUpdateType = 1, sNewVersion = version }, "mobileui", "getMobileUpdateInfo", "tRsp");
                answer.Put("", 0);
                byte[] body = answer.Encode();
                await ctx.Response.OutputStream.WriteAsync(body, 0, body.Length);
                ctx.Response.Close();

                for (int i = 0; i < 500 && !vm.bShowRedPoint; i++)
                {
                    await Task.Delay(20);
                }
                Assert.True(vm.bShowRedPoint);
                Assert.True(update::Zenterix.Update.MainUP.Instance.bExistUPInfo);
                Assert.Equal(version, vm.SettingItems.sNextUpdateVersion);
                Assert.False(vm.SettingItems.bClickedRedPoint);

                // Once the popup was opened for this version, the kept answer shows no point again.
                vm.SettingItems.bClickedRedPoint = true;
                vm.InitUpdateStatus();
                Assert.False(vm.bShowRedPoint);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
            }
        }

        [Fact]
        public void Settings_TheHostReadsTheCloseAndMinimizeModesTheCommandsStored()
        {
            var vm = SettingViewModel.Instance;
            vm.ExitCmd.Execute("1");
            vm.MinCmd.Execute("0");
            Assert.Equal(1, AppSettingImpl.Instance.GetWinCloseModeAct());
            Assert.Equal(0, AppSettingImpl.Instance.GetWinMinModeAct());

            // A parameter that is no number stores nothing.
            vm.ExitCmd.Execute("tray");
            Assert.Equal(1, AppSettingImpl.Instance.GetWinCloseModeAct());
        }

        [Fact]
        public void Settings_TheOrderWindowChoiceIsSaved()
        {
            var vm = SettingViewModel.Instance;
            vm.SettingItems.bAcceptAccOrderWindow = true;
            vm.SaveAppConfig();
            try
            {
                vm.AccompanyOrderWindowCmd.Execute("False");
                var saved = new Zenterix.SettingModel.Setting.AppSetting();
                Assert.True(saved.Load());
                Assert.False(saved.bAcceptAccOrderWindow);
            }
            finally
            {
                vm.SettingItems.bAcceptAccOrderWindow = true;
                vm.SaveAppConfig();
            }
        }

        [Fact]
        public void Settings_ReadsTheFeedbackAnswersFields()
        {
            string answer = "{\"result\":1,\"fbId\":\"ab12\",\"description\":\"ok\"}";
            Assert.Equal("1", SettingViewModel.GetArribute(answer, "result"));
            Assert.Equal("ab12", SettingViewModel.GetArribute(answer, "fbId"));
            Assert.Equal("ok", SettingViewModel.GetArribute(answer, "description"));
            Assert.Equal("", SettingViewModel.GetArribute(answer, "missing"));
        }

        [Fact]
        public async Task MatchList_CardsKeepTheirPlaceholdersUntilTheHeldImagesAreApplied()
        {
            var card = new Zenterix.MatchModel.Model.LiveGameInfo { sVideoTemp = "http://img.example/cover.jpg", sAvatarTemp = "http://img.example/head.jpg" };
            Assert.EndsWith("Resources/default_video_icon.png", card.sVideoCaptureUrl);
            Assert.EndsWith("Resources/header.png", card.sAvatarUrl);

            Zenterix.MatchModel.Model.LiveGameInfo.UpdateDict();
            for (int i = 0; i < 250 && card.sAvatarUrl != card.sAvatarTemp; i++)
            {
                await Task.Delay(20);
            }
            Assert.Equal("http://img.example/cover.jpg", card.sVideoCaptureUrl);
            Assert.Equal("http://img.example/head.jpg", card.sAvatarUrl);
        }
    }
}
