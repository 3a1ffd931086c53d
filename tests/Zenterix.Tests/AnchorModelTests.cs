extern alias anchormodel;

using System;
using System.Linq;
using System.Reflection;
using Wup;
using Xunit;
using LiveState = anchormodel::Zenterix.AnchorModel.TafLocal.LiveState;
using PipeDataEventArgs = anchormodel::Zenterix.AnchorModel.Pipe.PipeDataEventArgs;
using PipeProtocol = anchormodel::Zenterix.AnchorModel.TafLocal.PipeProtocol;
using ProcessManager = anchormodel::Zenterix.AnchorModel.Func.ProcessManager;
using ProessToCSharp = anchormodel::Zenterix.AnchorModel.TafLocal.ProessToCSharp;
using ProcessToCSharpTag = anchormodel::Zenterix.AnchorModel.TafLocal.ProcessToCSharpTag;

namespace Zenterix.Tests
{
    // The presenter process's pipe messages, read by 117's ProcessManager.
    public class AnchorModelTests
    {
        [Fact]
        public void LiveStateFromThePresenterRecordsTheRoomAndStoppingClearsIt()
        {
            ProcessManager manager = new ProcessManager();
            Action<LiveState> receive = state =>
            {
                ProessToCSharp toCSharp = new ProessToCSharp() { iUri = (long)ProcessToCSharpTag.LIVE_STATE, vData = WupHelper.RespToBytes(state).ToList() };
                PipeProtocol pipe = new PipeProtocol() { iUri = 5, vData = WupHelper.RespToBytes(toCSharp).ToList() };
                byte[] packet = WupHelper.MakeupPacket(pipe, "presenter", "pipe", "tRsp").Encode();
                byte[] frame = new byte[packet.Length + 4];
                Array.Copy(packet, 0, frame, 4, packet.Length);
                // No read pipe is open, so a frame from no sender is the presenter's.
                typeof(ProcessManager).GetMethod("_readPipe_ReadDataEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(manager, new object[] { null, new PipeDataEventArgs(frame, packet.Length) });
            };
            global::MsgBus.CenterInfo center = global::MsgBus.CenterInfo.Instance();

            receive(new LiveState() { state = 1, liveId = 7001, iSourceType = 10, iGameId = 4079 });
            Assert.Equal(7001, center.lRoomLiveId);
            Assert.Equal(4079, center.iRoomGameID);
            Assert.Equal(10, center.iRoomSourceType);

            center.lRoomTid = 55;
            receive(new LiveState() { state = 0, iSourceType = 1 });
            Assert.Equal(0, center.lRoomTid);
            Assert.Equal(0, center.lRoomPid);
            Assert.Equal(1, center.iRoomSourceType);
        }
    }
}
