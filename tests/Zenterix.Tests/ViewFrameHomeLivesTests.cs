extern alias viewlives;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenterix.ViewFrame.DorvaLia.ViewModel;
using LivesImageCache = viewlives::Zenterix.ViewFrame.LivesPage.ImageDownloadHelper;
using LivesImageInfo = viewlives::Zenterix.ViewFrame.LivesPage.ImageInfo;

namespace Zenterix.Tests
{
    public class ViewFrameHomeLivesTests
    {
        [Fact]
        public void DorvaLia_VideoListRequest_CarriesClassAndListParameters()
        {
            var def = new AlteNiaViewModel.VideoClassDef { sIntfID = "5", iClassType = 2, sTypeParam = "feature=8", iArea = -1 };

            JObject req = JObject.Parse(AlteNiaViewModel.Instance().GetRequestParam(def));

            Assert.Equal("5", (string)req["strIntfID"]);
            Assert.Equal("type=2&sourcetype=1&feature=8&iarea=-1&sort=18&pagesize=30", (string)req["strListParam"]);
            Assert.Equal("1", (string)req["iNoCache"]);
            Assert.Equal("1342", (string)req["vecUnionInfo"][0]["Tid"]);
        }

        [Fact]
        public void DorvaLia_Banners_WrapAroundTheMiddleOne()
        {
            AlteNiaViewModel vm = AlteNiaViewModel.Instance();
            vm.RefreshBanner();

            // The middle banner is the second of three; the first (the live-room one) sits left.
            Assert.Equal(94525224, vm.LeftBanner.lTid);
            Assert.EndsWith("img_banner2.jpg", vm.MidBanner.sCoverPath);
            Assert.EndsWith("img_banner3.jpg", vm.RightBanner.sCoverPath);
        }

        [Fact]
        public void DorvaLia_ItemSize_FollowsListWidth()
        {
            AlteNiaViewModel vm = AlteNiaViewModel.Instance();

            vm.AdjustVideoItemShowWidth(1000);
            Assert.Equal(250, vm.iVideoItemControlWidth);
            Assert.Equal(207, vm.iVideoItemControlHeight);

            // One item in a narrow list keeps at the 280 cap instead of stretching them.
            vm.AdjustVideoItemShowWidth(470);
            Assert.Equal(280, vm.iVideoItemControlWidth);
        }

        [Fact]
        public void LivesPage_BannerImage_IsReadFromTheLocalCacheByUrlHash()
        {
            string url = "http://banner.invalid/" + Guid.NewGuid().ToString("N") + ".jpg";
            string dir = Path.Combine(Path.GetTempPath(), "zenterix_pc", "Cache", "LiveBanner");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(url))).ToLowerInvariant());
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            try
            {
                bool ok = false;
                object data = null;
                string back = null;
                LivesImageCache.Instance().DownLoadImage(url, "slot1", (b, d, s) => { ok = b; data = d; back = s; });

                Assert.True(ok);
                Assert.Equal(new byte[] { 1, 2, 3 }, ((LivesImageInfo)data).dataBytes);
                Assert.Equal("slot1", back);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
