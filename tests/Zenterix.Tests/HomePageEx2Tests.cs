extern alias homepageex2;
using System;
using System.Collections.Generic;
using Xunit;
using ZENTERIX;
using StreamFunc = homepageex2::Zenterix.HomePageEx2.Model.StreamFunc;
using AnimationHelper = homepageex2::Zenterix.HomePageEx2.Helper.AnimationHelper;
using VideoCardModel = homepageex2::Zenterix.HomePageEx2.Model.VideoCardModel;

namespace Zenterix.Tests
{
    public class HomePageEx2Tests
    {
        private static MultiStreamInfo Stream(string name, int codec, int bitRate, int flag)
        {
            return new MultiStreamInfo() { sDisplayName = name, iCodecType = codec, iBitRate = bitRate, iCompatibleFlag = flag, iHEVCBitRate = 800 };
        }

        private static BeginLiveNotice Notice(params StreamInfo[] lines)
        {
            return new BeginLiveNotice()
            {
                vCdnList = new List<string>(),
                vStreamInfo = new List<StreamInfo>(lines),
                vMultiStreamInfo = new List<MultiStreamInfo>()
                {
                    Stream("hdr", 0, 10000, 8192),
                    Stream("original", 2, 0, 0),
                    Stream("hd", 0, 2000, 8192 + 16384),
                },
            };
        }

        /// <summary>
        /// The big card's stream: the -999 line of index 4 is chosen, and its streams are the
        /// notice's without the pure HDR one and, with no H.265 support, the H.265 original.
        /// </summary>
        [Fact]
        public void GetStreamLine_PicksTheBackupLineAndFiltersTheStreams()
        {
            BeginLiveNotice notice = Notice(
                new StreamInfo() { sCdnType = "AL", iLineIndex = 2, iPCPriorityRate = 50 },
                new StreamInfo() { sCdnType = "TX", iLineIndex = 4, iPCPriorityRate = -999, iIsHEVCSupport = 0 },
                new StreamInfo() { sCdnType = "HW", iLineIndex = 5, iPCPriorityRate = -1 });

            var line = StreamFunc.GetStreamLine(notice, 4000, false);

            Assert.Equal("TX", line.sCdnType);
            var item = Assert.Single(line.vStreamItems);
            Assert.Equal("hd", item.MultiStreamInfo.sDisplayName);
            Assert.Equal(-1, item.MultiStreamInfo.iHEVCBitRate);
        }

        /// <summary>
        /// A chosen OLD_YY line gets no line of its own: the last line built is played.
        /// </summary>
        [Fact]
        public void GetStreamLine_ChosenLineNotBuilt_FallsBackToLastLine()
        {
            BeginLiveNotice notice = Notice(
                new StreamInfo() { sCdnType = "AL", iLineIndex = 2, iPCPriorityRate = 50, iIsHEVCSupport = 1 },
                new StreamInfo() { sCdnType = "OLD_YY", iLineIndex = 4, iPCPriorityRate = -999 });

            var line = StreamFunc.GetStreamLine(notice, 4000, true);

            Assert.Equal("AL", line.sCdnType);
            Assert.Equal(2, line.vStreamItems.Count);
        }

        [Fact]
        public void GetStreamLine_NoticeWithoutLines_GivesNoLine()
        {
            Assert.Null(StreamFunc.GetStreamLine(new BeginLiveNotice(), 4000, false));
        }

        /// <summary>
        /// A video card's creation time from a minute ago shows as its time of day.
        /// </summary>
        [Fact]
        public void VideoCard_CreatedAMinuteAgo_ShowsItsTimeOfDay()
        {
            DateTimeOffset created = DateTimeOffset.Now.AddMinutes(-1);
            var card = new VideoCardModel { iCTime = created.ToUnixTimeSeconds() };

            Assert.Equal(created.ToString("HH:mm"), card.sCTime);
        }

        /// <summary>
        /// A jump over 120 ends 120 from its start, whatever the previous animation's end.
        /// </summary>
        [Fact]
        public void ResetAnimation_LargeJump_EndsCappedFromItsStart()
        {
            var animation = new AnimationHelper();
            animation.ResetAnimation(0, 1000, 1000, 0, 1000);
            animation.ResetAnimation(500, 50, 1000, 0, 1000);

            Assert.Equal(380, animation.GetCurVal());
        }
    }
}
