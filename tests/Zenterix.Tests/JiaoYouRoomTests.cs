extern alias jiaoyouroom;
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using Zenterix.JiaoYouModuleEntry.ViewModel;
using Zenterix.MessageBus.CmdNet;
using NetServerFunc = jiaoyouroom::Zenterix.JiaoYouRoom.NetServerFunc;

namespace Zenterix.Tests
{
    /// <summary>
    /// The companion room view (161, Zenterix.JiaoYouRoom): its push table, which the panes'
    /// register lists go into and which hands each push to their handlers; the view model and the
    /// views need WPF.
    /// </summary>
    public class JiaoYouRoomTests
    {
        // The handler InitPush hands to NetImpl.SetArgsPush.
        private static void Push(long lUri, List<byte> vData)
        {
            typeof(NetServerFunc).GetMethod("OnEventArgsPush", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(NetServerFunc.Instance(), new object[] { null, new PushArgs { lUri = lUri, vData = vData } });
        }

        [Fact]
        public void AHandlerRegisteredTwiceGetsEachPushOnce()
        {
            var got = new List<long>();
            Action<long, List<byte>> handler = (uri, data) => got.Add(uri);
            var list = new Dictionary<long, Action<long, List<byte>>> { { 916101, handler } };
            NetServerFunc.Instance().RegisterByUri(list);
            NetServerFunc.Instance().RegisterByUri(list);

            Push(916101, new List<byte> { 1 });
            Push(916102, new List<byte> { 1 });

            Assert.Equal(new List<long> { 916101 }, got);
            NetServerFunc.Instance().UnRegisterByUri(list);
        }

        [Fact]
        public void UnregisteringRemovesOnlyThatHandler()
        {
            int first = 0, second = 0;
            Action<long, List<byte>> a = (uri, data) => first++;
            Action<long, List<byte>> b = (uri, data) => second++;
            NetServerFunc.Instance().RegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, a } });
            NetServerFunc.Instance().RegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, b } });

            NetServerFunc.Instance().UnRegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, a } });
            Push(916103, new List<byte>());

            Assert.Equal(0, first);
            Assert.Equal(1, second);
            NetServerFunc.Instance().UnRegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, b } });
            Push(916103, new List<byte>());
            Assert.Equal(1, second);
        }

        [Fact]
        public void PushesWithoutIdOrDataAreDropped()
        {
            int calls = 0;
            var list = new Dictionary<long, Action<long, List<byte>>>
            {
                { 0, (uri, data) => calls++ },
                { 916104, (uri, data) => calls++ }
            };
            NetServerFunc.Instance().RegisterByUri(list);

            Push(0, new List<byte> { 1 });
            Push(916104, null);

            Assert.Equal(0, calls);
            NetServerFunc.Instance().UnRegisterByUri(list);
        }

        [Fact]
        public void AModuleWhoseDllIsMissingGivesNoMethodAndAnEmptyPushList()
        {
            var manager = ModuleManager.instance();

            Assert.Null(manager.GetMethodInfo(ModuleManager.ModuleType.MT_LoveSong, "createAccompanyOrderCtrl"));
            Assert.Empty(manager.GetRegisterList(ModuleManager.ModuleType.MT_JiaoYouViewerModule, true));
        }
    }
}
