using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using Xunit;

namespace Zenterix.Tests
{
    public class BelvaTraTests
    {
        private class TestBus : IMsgBus
        {
            public List<string> Registers = new List<string>();
            public List<Tuple<string, List<byte>>> Received = new List<Tuple<string, List<byte>>>();

            public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

            public TestBus()
            {
                InvokeBusRecv = (uri, data, sender, bcross, objMap) => Received.Add(Tuple.Create(uri, data));
            }

            public List<string> AllRegisters()
            {
                return Registers;
            }
        }

        [Fact]
        public void PostedMessageReachesOnlyTheModuleRegisteredForIt()
        {
            var listener = new TestBus();
            listener.Registers.Add(typeof(ZENTERIX.Dimension).ToString());
            var other = new TestBus();
            other.Registers.Add(typeof(BelvaTra.Net.WSConnectedEvent).ToString());
            MsgService.Register(listener);
            MsgService.Register(other);
            try
            {
                MsgService.PostMsg(new ZENTERIX.Dimension { sName = "room", sValue = "42" }, MsgBusCrossMode.Local);

                Assert.Single(listener.Received);
                Assert.Equal(typeof(ZENTERIX.Dimension).ToString(), listener.Received[0].Item1);
                var got = Wup.WupHelper.ByteToResp<ZENTERIX.Dimension>(listener.Received[0].Item2.ToArray());
                Assert.Equal("42", got.sValue);
                Assert.Empty(other.Received);
            }
            finally
            {
                MsgService.UnRegister(listener);
                MsgService.UnRegister(other);
            }
        }

        [Fact]
        public void CrossThreadStaysInTheProcessAndCrossProcessLeavesIt()
        {
            var bus = new TestBus();
            bus.Registers.Add(typeof(ZENTERIX.Dimension).ToString());
            var crossed = new List<string>();
            MsgService.Register(bus);
            MsgService.RegisterCrossSend((uri, data) => { if (uri == typeof(ZENTERIX.Dimension).ToString()) crossed.Add(uri); });
            try
            {
                MsgService.PostMsg(new ZENTERIX.Dimension(), MsgBusCrossMode.kCrossProcess);
                Assert.Single(crossed);
                Assert.Empty(bus.Received);

                MsgService.PostMsg(new ZENTERIX.Dimension(), MsgBusCrossMode.kCrossThread);
                for (int i = 0; i < 50 && bus.Received.Count == 0; i++)
                    Thread.Sleep(20);
                Assert.Single(bus.Received);
                Assert.Single(crossed);
            }
            finally
            {
                MsgService.RegisterCrossSend(null);
                MsgService.UnRegister(bus);
            }
        }

        private class OldShapeBus : IMsgBus
        {
            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(ZENTERIX.Dimension).ToString() };
            }
        }

        [Fact]
        public void OlderModuleGetsTheDecodedMessageAlsoFromAnotherProcess()
        {
            var bus = new OldShapeBus();
            var got = new List<Wup.Jce.JceStruct>();
            bus.InvokeBusRecv = (jce, sender) => got.Add(jce);
            MsgService.Register(bus);
            try
            {
                var bytes = Wup.WupHelper.RespToBytes(new ZENTERIX.Dimension { sName = "n", sValue = "v" }).ToList();
                MsgService.CrossRecv(typeof(ZENTERIX.Dimension).ToString(), bytes);

                Assert.Equal("v", Assert.IsType<ZENTERIX.Dimension>(Assert.Single(got)).sValue);
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
        }

        [Fact]
        public void SenderDoesNotReceiveItsOwnMessage()
        {
            var bus = new TestBus();
            bus.Registers.Add(typeof(ZENTERIX.Dimension).ToString());
            MsgService.Register(bus);
            try
            {
                MsgService.PostMsg(new ZENTERIX.Dimension(), MsgBusCrossMode.Local, null, bus);
                Assert.Empty(bus.Received);
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
        }

        /// <summary>
        /// No part in the build holds a PluginImpl yet, and one could not be loaded here anyway:
        /// IModulePlugin's signatures name WPF types, so loading a PluginImpl needs
        /// PresentationFramework, which this runtime lacks. The loader's own paths are tested.
        /// </summary>
        [Fact]
        public void LoadPluginResolvesNameInPluginDirAndNeedsPluginImpl()
        {
            var service = new PluginService { PluginDir = AppContext.BaseDirectory };
            Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "BelvaTra.dll")));
            // The file is found and loaded, but it holds no PluginImpl.
            Assert.Null(service.LoadPlugin("BelvaTra.dll"));
            Assert.Null(service.LoadPlugin("NoSuchPlugin.dll"));
            Assert.False(service.GetBusData("NoSuchPlugin.dll", new Dictionary<string, object>()));
        }

        [Fact]
        public void CancelledDelayTaskNeverRuns()
        {
            var ran = new ManualResetEventSlim();
            ulong id = BelvaTra.Tools.DelayTaskHelp.Instance.AddTask(50, o => ran.Set());
            BelvaTra.Tools.DelayTaskHelp.Instance.RemoveTaskId(id);
            Assert.False(ran.Wait(300));
            BelvaTra.Tools.DelayTaskHelp.Instance.AddTask(10, o => ran.Set());
            Assert.True(ran.Wait(2000));
        }

        [Fact]
        public void LogLineIsWrittenWhereTheUploaderLooks()
        {
            string repository = "ZenterixTest" + Guid.NewGuid().ToString("N");
            BelvaTra.Logging.LoggingImpl.Impl.UseLog4NetLogging(repository);
            string dayDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), repository, "log", DateTime.Now.ToString("yyyy_MM_dd"));
            try
            {
                Assert.Equal(Path.GetDirectoryName(dayDir), LogUtils.GetLogDirPath());
                string marker = "marker-" + Guid.NewGuid().ToString("N");
                LogUtils.Log("Test", marker);

                string file = Path.Combine(dayDir, typeof(BelvaTraTests).Assembly.GetName().Name + ".log");
                string text = "";
                for (int i = 0; i < 50 && !text.Contains(marker); i++)
                {
                    Thread.Sleep(100);
                    if (File.Exists(file))
                        text = File.ReadAllText(file);
                }
                Assert.Contains("[Test] " + marker, text);
            }
            finally
            {
                BelvaTra.Logging.LoggingImpl.Impl.StopLogging();
                try { Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), repository), true); } catch { }
            }
        }
    }
}
