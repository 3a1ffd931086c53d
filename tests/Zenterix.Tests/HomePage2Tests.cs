extern alias homepage2;
using System.Collections.Generic;
using Xunit;
using ZENTERIX;
using StreamFunc = homepage2::Zenterix.HomePage2.Model.StreamFunc;

namespace Zenterix.Tests
{
    public class HomePage2Tests
    {
        private static MultiStreamInfo Stream(string name, int codec, int bitRate, int flag)
        {
            return new MultiStreamInfo() { sDisplayName = name, iCodecType = codec, iBitRate = bitRate, iCompatibleFlag = flag, iHEVCBitRate = 800 };
        }

        /// <summary>
        /// The first card's live stream: the line comes from the notice's lines (the -999 line of
        /// index 4 wins over the weighted ones), and its streams are the notice's minus the pure HDR
        /// one and, with no H.265 support, the H.265 original.
        /// </summary>
        [Fact]
        public void GetStreamLine_PicksTheBackupLineAndFiltersTheStreams()
        {
            BeginLiveNotice notice = new BeginLiveNotice()
            {
                vCdnList = new List<string>(),
                vStreamInfo = new List<StreamInfo>()
                {
                    new StreamInfo() { sCdnType = "OLD_YY", iLineIndex = 1, iPCPriorityRate = 50 },
                    new StreamInfo() { sCdnType = "AL", iLineIndex = 2, iPCPriorityRate = 50 },
                    new StreamInfo() { sCdnType = "TX", iLineIndex = 4, iPCPriorityRate = -999, iIsHEVCSupport = 0 },
                    new StreamInfo() { sCdnType = "HW", iLineIndex = 5, iPCPriorityRate = -1 },
                },
                vMultiStreamInfo = new List<MultiStreamInfo>()
                {
                    Stream("hdr", 0, 10000, 8192),
                    Stream("original", 2, 0, 0),
                    Stream("hd", 0, 2000, 8192 + 16384),
                },
            };

            var line = StreamFunc.GetStreamLine(notice, 4000, false);

            Assert.Equal("TX", line.sCdnType);
            Assert.Equal(4, line.LineIndex);
            Assert.Equal(0, notice.vStreamInfo[2].iPCPriorityRate);
            var item = Assert.Single(line.vStreamItems);
            Assert.Equal("hd", item.MultiStreamInfo.sDisplayName);
            Assert.Equal(-1, item.MultiStreamInfo.iHEVCBitRate);
            Assert.Equal(4000, item.LiveRate);
        }
    }
}
