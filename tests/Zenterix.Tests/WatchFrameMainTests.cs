extern alias watchframe;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Wup.Jce;
using Xunit;
using ZENTERIX;
using BulletScreenFilterKeywords = watchframe::Zenterix.WatchFrame.VideoFunc.BulletScreenFilterKeywords;
using LineItem = watchframe::Zenterix.WatchFrame.VideoStream.LineItem;
using LocalBarrageSettingInfo = watchframe::Zenterix.WatchFrame.LocalProtocol.LocalBarrageSettingInfo;
using StreamFunc = watchframe::Zenterix.WatchFrame.VideoStream.StreamFunc;
using StreamItem = watchframe::Zenterix.WatchFrame.VideoStream.StreamItem;
using XmlFunc = watchframe::Zenterix.WatchFrame.xml.XmlFunc;

namespace Zenterix.Tests
{
    /// <summary>
    /// The watch frame (178): its barrage settings kept in the viewer's XML config (as the view model's
    /// SaveBarrageSettingConfig writes them) and the keyword filter it applies to chat before relaying it
    /// to the player over the pipe. The view model and the pipe manager build WPF timers and are not reached.
    /// </summary>
    [Collection("WatchFrameMain")]
    public class WatchFrameMainTests
    {
        private static string SettingFile() =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting") + @"\LocalBarrageSettingInfo.xml";

        private static string Encode(LocalBarrageSettingInfo info)
        {
            JceOutputStream output = new JceOutputStream();
            info.WriteTo(output);
            return Convert.ToBase64String(output.toByteArray());
        }

        [Fact]
        public void BarrageSettingsAreSavedAndReadBackFromTheXmlConfig()
        {
            try
            {
                var info = new LocalBarrageSettingInfo { iBarrageVisible = 1, iBarrageViewMode = 2, iBarrageTransparentMode = 1, iFontSizeMode = 2 };
                Assert.True(new XmlFunc().SaveBarrageSttingToXmlFile(Encode(info)));

                var xml = new XmlFunc();
                Assert.True(xml.InitializeBarrageSetting());
                Assert.Equal(1, xml.BarrageSettingInfoCfg.iBarrageVisible);
                Assert.Equal(2, xml.BarrageSettingInfoCfg.iBarrageViewMode);
                Assert.Equal(1, xml.BarrageSettingInfoCfg.iBarrageTransparentMode);
                Assert.Equal(2, xml.BarrageSettingInfoCfg.iFontSizeMode);
            }
            finally
            {
                File.Delete(SettingFile());
            }
        }

        [Fact]
        public void AnEmptySettingLeavesTheSavedOneAndNoFileReadsAsNoSetting()
        {
            try
            {
                File.Delete(SettingFile());
                var fresh = new XmlFunc();
                Assert.False(fresh.InitializeBarrageSetting());
                Assert.Null(fresh.BarrageSettingInfoCfg);

                Assert.True(fresh.SaveBarrageSttingToXmlFile(Encode(new LocalBarrageSettingInfo { iBarrageViewMode = 1 })));
                Assert.False(fresh.SaveBarrageSttingToXmlFile(""));

                var xml = new XmlFunc();
                Assert.True(xml.InitializeBarrageSetting());
                Assert.Equal(1, xml.BarrageSettingInfoCfg.iBarrageViewMode);
            }
            finally
            {
                File.Delete(SettingFile());
            }
        }

        [Fact]
        public void ChatFilterMatchesKeywordsInAnyCaseUntilTheListIsCleared()
        {
            var filter = BulletScreenFilterKeywords.Instance();
            filter.SetBulletScreenFilterKeywords(new List<string> { "SpAm" });
            Assert.True(filter.IsContainKeyword("buy SPAM here"));
            Assert.False(filter.IsContainKeyword("hello"));

            filter.SetBulletScreenFilterKeywords(null);
            Assert.False(filter.IsContainKeyword("buy SPAM here"));
        }

        [Fact]
        public void TheFirstStreamThatWinsTheCdnRollIsPlayed()
        {
            // A rate of 100 covers every roll, so the first line wins it and the second must not take it over.
            var notice = new BeginLiveNotice
            {
                vCdnList = new List<string>(),
                iPCDefaultBitRate = 2000,
                vStreamInfo = new List<StreamInfo>
                {
                    new StreamInfo { sCdnType = "AL", iLineIndex = 1, iPCPriorityRate = 100 },
                    new StreamInfo { sCdnType = "TX", iLineIndex = 2, iPCPriorityRate = 100 },
                },
                vMultiStreamInfo = new List<MultiStreamInfo> { new MultiStreamInfo { sDisplayName = "hd", iBitRate = 2000 } },
            };
            StreamItem playing = null;
            var lines = new ObservableCollection<LineItem>();

            StreamFunc.StreamLineHandle(notice, ref playing, ref lines, 4000, false, false);

            Assert.Equal(2, lines.Count);
            Assert.Equal("AL", playing.StreamInfo.sCdnType);
        }
    }
}
