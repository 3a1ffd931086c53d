using ElmeRex.VideoFunc;
using QuaneRex;
using Wup;

namespace ElmeRex
{
    /// <summary>
    /// The player's two pipes to its starter's ReadPipeServer/WritePipeServer pair: it writes to
    /// "&lt;pipe&gt;1", whose connection tells the starter the player is up, and reads the stream, window,
    /// stop and volume notices from "&lt;pipe&gt;2". The decoder (libvlc) is not in the code: this keeps
    /// what it is told and decodes nothing.
    /// </summary>
    internal static class Player
    {
        internal static WritePipeClient WritePipe { get; } = new WritePipeClient();

        internal static ReadPipeClient ReadPipe { get; } = new ReadPipeClient();

        internal static StreamInfo Stream { get; private set; }

        internal static int Volume { get; set; }

        internal static long WindowMsg { get; private set; }

        /// <summary>The last StopNotice's iRet (1 pause, 2 stop); 0 while playing.</summary>
        internal static int Stopped { get; private set; }

        internal static void Connect(string sPipeName)
        {
            ReadPipe.EventNotice += (s, notice) => OnNotice(notice);
            WritePipe.CreatePipe(sPipeName + "1");
            ReadPipe.CreatePipe(sPipeName + "2");
        }

        private static void OnNotice(ProcessToClient notice)
        {
            var data = notice.vData?.ToArray();
            switch ((kProcessToClient)notice.iUri)
            {
                case kProcessToClient.kSecPackTypeStreamInfo:
                    Stream = WupHelper.ByteToResp<StreamInfo>(data);
                    Stopped = 0;
                    break;
                case kProcessToClient.kSecPackTypeVolumeNotice:
                    Volume = WupHelper.ByteToResp<VolumeNotice>(data).iValue;
                    break;
                case kProcessToClient.kSecPackTypeWindowNotice:
                    WindowMsg = WupHelper.ByteToResp<WindowNotice>(data).lMsg;
                    break;
                case kProcessToClient.kSecPackTypeStopNotice:
                    Stopped = WupHelper.ByteToResp<StopNotice>(data).iRet;
                    // The starter reports the stop of the room it names.
                    WritePipe.SendToServerProtocal(new StopStreamBack { lPid = Stream?.lPid ?? 0 });
                    break;
            }
        }
    }
}
