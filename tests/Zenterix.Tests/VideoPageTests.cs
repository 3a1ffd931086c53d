extern alias videopage;
extern alias videomgr;
using System.Collections.Generic;
using Wup;
using Xunit;
using VideoTranscodeUrlRsp = videopage::ZENTERIX.VideoTranscodeUrlRsp;
using VideoData = videomgr::IXRANIA.VideoData;
using VideoDefinitionInfo = videomgr::IXRANIA.VideoDefinitionInfo;

namespace Zenterix.Tests
{
    public class VideoPageTests
    {
        // The free-video path reads the reply's transcode map by vid and plays the definitions it finds.
        [Fact]
        public void TranscodeReplyIsReadByVid()
        {
            var rsp = new VideoTranscodeUrlRsp
            {
                transcodeInfos = new Dictionary<long, VideoData>
                {
                    [42L] = new VideoData
                    {
                        vid = 42L,
                        videoDefinitions = new List<VideoDefinitionInfo> { new VideoDefinitionInfo { sUrl = "http://video.example/42.mp4" } }
                    }
                }
            };
            var bytes = WupHelper.MakeupPacket(rsp, "ixraNiaUI", "getVideoTranscodeUrlList", "tRsp").Encode();

            var got = WupHelper.PacketToResp<VideoTranscodeUrlRsp>(WupHelper.MakeupPacket(bytes));

            Assert.True(got.transcodeInfos.ContainsKey(42L));
            Assert.Equal("http://video.example/42.mp4", got.transcodeInfos[42L].videoDefinitions[0].sUrl);
        }
    }
}
