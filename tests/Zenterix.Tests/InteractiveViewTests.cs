extern alias interactive;
extern alias chatview;
using System;
using System.IO;
using System.Reflection;
using Xunit;
using AuditorEnterLiveNotice = chatview::ZENTERIX.AuditorEnterLiveNotice;
using RoomMgrViewModel = interactive::Zenterix.WatchFrame.InteractiveView.RoomManager.RoomMgrViewModel;
using InteractiveVmXml = interactive::Zenterix.WatchFrame.InteractiveView.Xml.InteractiveVmXml;
using XmlFunc = interactive::Zenterix.WatchFrame.InteractiveView.Xml.XmlFunc;

namespace Zenterix.Tests
{
    /// <summary>
    /// The room's chat pane (182, Zenterix.WatchFrame.InteractiveView): its views and most view models
    /// need WPF; its two setting files (the chat filters and the muted-tip switch) and the room manager's
    /// role rules do not.
    /// </summary>
    public class InteractiveViewTests
    {
        private static string SettingFile(string name)
        {
            // Where the two setting classes put their files.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
            return path + @"\" + name;
        }

        [Fact]
        public void TheChatFiltersAreSavedAndReadBack()
        {
            Assert.True(new InteractiveVmXml().SaveToXmlFile(false, true, false, true, true, false));

            var read = new InteractiveVmXml();
            Assert.True(read.InitializeInterVmSetting());
            Assert.False(read.FilterVideoEffect);
            Assert.True(read.FilterGift);
            Assert.False(read.FilterGiftEffect);
            Assert.True(read.FilterEnter);
            Assert.True(read.FilterVideoTV);
            Assert.False(read.FilterTV);
        }

        [Fact]
        public void AFiltersFileMissingARequiredFlagIsRejectedAndTheDefaultsStay()
        {
            var setting = new InteractiveVmXml();
            File.WriteAllText(SettingFile("LocalInterVmSetting.xml"),
                "<Root><VideoEffect>0</VideoEffect><Gift>1</Gift><GiftEffect>1</GiftEffect><TV>1</TV></Root>");

            Assert.False(setting.InitializeInterVmSetting());
            Assert.True(setting.FilterVideoEffect);
            Assert.False(setting.FilterGift);
            Assert.False(setting.FilterTV);
        }

        [Fact]
        public void TheMutedTipSwitchIsSavedAndReadBack()
        {
            Assert.True(new XmlFunc().SaveToXmlFile(false));

            var read = new XmlFunc();
            Assert.True(read.InitializeInteractiveSetting());
            Assert.False(read.ShowForbidTip);
        }

        [Fact]
        public void TheServersRoleLetsANormalViewerSpeakAndRefusesAMutedOne()
        {
            var vm = RoomMgrViewModel.Instance();
            var room = Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
            bool logined = global::MsgBus.CenterInfo.Instance().bLogined;
            try
            {
                global::MsgBus.CenterInfo.Instance().bLogined = true;
                // The role answer reaches HandleAuditorEnterLiveNotice through the WPF dispatcher, so it is handed in here.
                foreach (var (iUserType, bCanSpeak) in new[] { (3, false), (4, true) })
                {
                    typeof(RoomMgrViewModel).GetMethod("HandleAuditorEnterLiveNotice", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm,
                        new object[] { new AuditorEnterLiveNotice { lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid, iUserType = iUserType } });
                    Assert.Equal(bCanSpeak, room.IsUserCanSpeak());
                }
            }
            finally
            {
                global::MsgBus.CenterInfo.Instance().bLogined = logined;
                Zenterix.MessageBus.CommImpl.Impl.UnregisterFunc(typeof(Zenterix.MessageBus.CmdRoomMgr.IsUserCanSpeakReq));
            }
        }

        [Fact]
        public void ALoggedOutViewerMayNotSpeak()
        {
            // The room manager answers the can-speak question from the moment it is made, so a fresh one is made here.
            var old = RoomMgrViewModel._instance;
            RoomMgrViewModel._instance = null;
            RoomMgrViewModel.Instance();
            bool logined = global::MsgBus.CenterInfo.Instance().bLogined;
            try
            {
                global::MsgBus.CenterInfo.Instance().bLogined = false;
                Assert.False(Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.UserRoomRole.IsUserCanSpeak());
            }
            finally
            {
                global::MsgBus.CenterInfo.Instance().bLogined = logined;
                RoomMgrViewModel._instance = old;
                Zenterix.MessageBus.CommImpl.Impl.UnregisterFunc(typeof(Zenterix.MessageBus.CmdRoomMgr.IsUserCanSpeakReq));
            }
        }
    }
}
