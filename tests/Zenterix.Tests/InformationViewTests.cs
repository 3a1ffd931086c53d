extern alias infoview;
using System;
using System.IO;
using Xunit;
using InformationViewSetting = infoview::Zenterix.WatchFrame.InformationView.InformationViewSetting;
using RecommendLiveInfo = infoview::Zenterix.WatchFrame.InformationView.ViewModel.RecommendLiveInfo;

namespace Zenterix.Tests
{
    /// <summary>
    /// The room's information pane (099, Zenterix.WatchFrame.InformationView): its view model, views
    /// and share popup (with its QR code) need WPF; its setting file and the recommended rooms' count
    /// rule do not.
    /// </summary>
    public class InformationViewTests
    {
        private static string SettingFile()
        {
            // Where InformationViewSetting.Initialize puts it.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
            return path + @"\LocalInfoViewSetting.xml";
        }

        [Fact]
        public void ARecommendedRoomsCountReadsInTenThousandsAndHundredMillions()
        {
            var item = new RecommendLiveInfo();

            item.iAttendeeCount = 123456789;
            Assert.Equal("1.2亿", item.sPopularity);
            item.iAttendeeCount = 56789;
            Assert.Equal("5.6万", item.sPopularity);
            item.iAttendeeCount = 9999;
            Assert.Equal("9999", item.sPopularity);
        }

        [Fact]
        public void ACountGivenAsTextIsKeptAsItIs()
        {
            var item = new RecommendLiveInfo();

            item.sPopularity = "3.5万";
            Assert.Equal("3.5万", item.sPopularity);
            item.sPopularity = "hot";
            Assert.Equal("hot", item.sPopularity);
        }

        [Fact]
        public void TheGameClassDotStaysHiddenOnceSavedAndABrokenFileShowsIt()
        {
            string file = SettingFile();
            try
            {
                var saved = new InformationViewSetting();
                saved.Initialize();
                saved.iShowGameClassRedDot = 0;
                saved.SaveSettingsToFile();
                Assert.Contains("<SettingInfo>", File.ReadAllText(file));

                var read = new InformationViewSetting();
                read.Initialize();
                Assert.Equal(0, read.iShowGameClassRedDot);

                // A file whose setting is not Base64 leaves the default: the dot is shown.
                File.WriteAllText(file, "<Root><SettingInfo>not base64!</SettingInfo></Root>");
                var broken = new InformationViewSetting();
                broken.Initialize();
                Assert.Equal(1, broken.iShowGameClassRedDot);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
