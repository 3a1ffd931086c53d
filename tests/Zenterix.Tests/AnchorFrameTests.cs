extern alias anchorframe;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using MsgBus;
using Wup;
using Xunit;
using ActionReq = anchorframe::ModuleInterface.ActionReq;
using ActionRsp = anchorframe::ModuleInterface.ActionRsp;
using ChangeTemplate = anchorframe::ModuleInterface.ChangeTemplate;
using EnableFunction = anchorframe::ModuleInterface.EnableFunction;
using PipeProtocol = anchorframe::Zenterix.AnchorFrame.TafLocal.PipeProtocol;
using PipeReadEventArgs = anchorframe::Zenterix.AnchorFrame.Func.PipeReadEventArgs;
using PresenterIDInfo = anchorframe::ModuleInterface.PresenterIDInfo;
using ProcessManager = anchorframe::Zenterix.AnchorFrame.Func.ProcessManager;
using ProcessToCPlus = anchorframe::Zenterix.AnchorFrame.TafLocal.ProcessToCPlus;
using ProessToCSharp = anchorframe::Zenterix.AnchorFrame.TafLocal.ProessToCSharp;
using SDKService = anchorframe::ModuleInterface.SDKService;
using ActivityType = MsgBus.LocalComm.CommActivity.ActivityType;
using CommImpl = Zenterix.MessageBus.CommImpl;

namespace Zenterix.Tests
{
    // The presenter engine's pipe messages, handled by 152's ProcessManager as they arrive on the read pipe.
    public class AnchorFrameTests
    {
        private static readonly ProcessManager Manager = new ProcessManager();

        // A pipe frame as the engine writes it: 4 length bytes, then the packet holding the PipeProtocol.
        private static void Receive(int iUri, List<byte> vData)
        {
            ProessToCSharp toCSharp = new ProessToCSharp() { iUri = iUri, vData = vData };
            PipeProtocol pipe = new PipeProtocol() { iUri = 5, vData = WupHelper.RespToBytes(toCSharp).ToList() };
            byte[] packet = WupHelper.MakeupPacket(pipe, "presenter", "pipe", "tRsp").Encode();
            byte[] frame = new byte[packet.Length + 4];
            Array.Copy(packet, 0, frame, 4, packet.Length);
            typeof(ProcessManager).GetMethod("OnEventReadEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Manager, new object[] { null, new PipeReadEventArgs(ref frame, packet.Length) });
        }

        private static List<byte> SdkActionRsp(int iAction, List<byte> param)
        {
            ActionRsp rsp = new ActionRsp() { iAction = iAction, param = param };
            SDKService service = new SDKService() { iUri = 3, vData = WupHelper.RespToBytes(rsp).ToList() };
            return WupHelper.RespToBytes(service).ToList();
        }

        [Fact]
        public void EngineAskingForTheJiaoyouLiveIsAnsweredWithTheFunctionEnabled()
        {
            BlockingCollection<object> posted = new BlockingCollection<object>();
            Action<object> handler = obj => posted.Add(obj);
            CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpReq), handler);
            try
            {
                Receive(0x10000E, SdkActionRsp(16, new List<byte>()));

                Assert.True(posted.TryTake(out object obj, 5000));
                ProcessToCPlus toCPlus = WupHelper.ByteToResp<ProcessToCPlus>(((Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpReq)obj).vData);
                Assert.Equal(12, toCPlus.iUri);
                SDKService service = WupHelper.ByteToResp<SDKService>(toCPlus.vData);
                Assert.Equal(2, service.iUri);
                ActionReq req = WupHelper.ByteToResp<ActionReq>(service.vData);
                Assert.Equal(16, req.iAction);
                Assert.True(WupHelper.ByteToResp<EnableFunction>(req.param).bEnale);
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpReq), handler);
            }
        }

        [Fact]
        public void JiaoyouRoomFromTheEngineBecomesTheRoomAndIsAnnouncedNotLiving()
        {
            BlockingCollection<KeyValuePair<LocalCommDefine, object>> posted = new BlockingCollection<KeyValuePair<LocalCommDefine, object>>();
            Action<LocalCommDefine, object> handler = (key, obj) => posted.Add(new KeyValuePair<LocalCommDefine, object>(key, obj));
            LocalCommImpl.Instance().RegisterSpecial(LocalCommDefine.kCommJiaoYouRoom, handler);
            try
            {
                PresenterIDInfo room = new PresenterIDInfo() { lUid = 152001, lTid = 152002, lSid = 152003, lRoomId = 152004, lGameId = 4079 };
                Receive(0x10000E, SdkActionRsp(5, WupHelper.RespToBytes(room).ToList()));

                Assert.True(posted.TryTake(out var item, 5000));
                global::MsgBus.LocalComm.JiaoYouRoom jiaoyou = (global::MsgBus.LocalComm.JiaoYouRoom)item.Value;
                Assert.True(jiaoyou.bAnchor);
                Assert.False(jiaoyou.bLiving);
                Assert.Equal(152002, jiaoyou.lTid);
                Assert.Equal(152003, jiaoyou.lSid);
                Assert.Equal(152004, CenterInfo.Instance().lRoomID);
                Assert.Equal(10, CenterInfo.Instance().iRoomSourceType);
            }
            finally
            {
                LocalCommImpl.Instance().UnRegister(LocalCommDefine.kCommJiaoYouRoom, handler);
            }
        }

        [Fact]
        public void TemplateChangeToAnOrdinaryLiveSwitchesToTheAnchorActivity()
        {
            BlockingCollection<object> posted = new BlockingCollection<object>();
            Action<LocalCommDefine, object> handler = (key, obj) => posted.Add(obj);
            Action<object> living = obj => posted.Add(obj);
            LocalCommImpl.Instance().RegisterSpecial(LocalCommDefine.kCommActivity, handler);
            CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdPage.Notice.AnchorLiving), living);
            try
            {
                ChangeTemplate template = new ChangeTemplate() { lSourceType = 1, lGameId = 1663 };
                Receive(0x10000F, WupHelper.RespToBytes(template).ToList());

                List<object> got = new List<object>();
                while (got.Count < 2 && posted.TryTake(out object obj, 5000))
                {
                    got.Add(obj);
                }
                Assert.Contains(got, o => o is global::MsgBus.LocalComm.CommActivity a && a.iActivityType == ActivityType.kActivityGoAnchor);
                Assert.Contains(got, o => o is Zenterix.MessageBus.CmdPage.Notice.AnchorLiving l && l.bAnchorLiving);
                Assert.Equal(1, CenterInfo.Instance().iRoomSourceType);
            }
            finally
            {
                LocalCommImpl.Instance().UnRegister(LocalCommDefine.kCommActivity, handler);
                CommImpl.Impl.Unregister(typeof(Zenterix.MessageBus.CmdPage.Notice.AnchorLiving), living);
            }
        }
    }
}
