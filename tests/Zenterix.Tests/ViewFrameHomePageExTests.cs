extern alias homepage;
extern alias homepageex;
extern alias playermodel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Wup;
using Xunit;
using ZENTERIX;
using HomePageSetting = homepageex::Zenterix.ViewFrame.HomePageEx.HomePageSetting;
using StreamFunc = homepageex::Zenterix.ViewFrame.HomePageEx.Model.StreamFunc;
using WritePipeServer = homepageex::Zenterix.ViewFrame.HomePageEx.VideoFunc.WritePipeServer;
using PipeProtocol = playermodel::QuaneRex.PipeProtocol;
using ProcessToClient = playermodel::QuaneRex.ProcessToClient;
using VolumeNotice = playermodel::QuaneRex.VolumeNotice;
using VideoLineItem = homepage::Zenterix.HomePage.Model.VideoLineItem;
using VideoStreamItem = homepage::Zenterix.HomePage.Model.VideoStreamItem;

namespace Zenterix.Tests
{
    /// <summary>
    /// The view frame's home page (175, Local\Zenterix.ViewFrame.HomePageEx.dll): its saved tags and the stream it plays
    /// for a live notice. Its view models hold WPF types (margins, windows), so they are not loaded here.
    /// </summary>
    public class ViewFrameHomePageExTests
    {
        [Fact]
        public void Setting_NoFileGivesDefaults_SavedTagsAreReadBack()
        {
            string sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting") + @"\LocalHomePageExSetting.xml";
            File.Delete(sPath);
            try
            {
                var first = new HomePageSetting();
                first.Initialize();
                Assert.Equal(13, first.vCustomTagList.Count);
                Assert.Equal(2135, first.iLastSelTagGameId);
                Assert.Equal(4, first.iLastSelTagType);

                first.vCustomTagList = new List<HomePageSetting.CustomGameTagItemInfo> { new HomePageSetting.CustomGameTagItemInfo { sName = "星秀", iGameID = 1663 } };
                first.iLastSelTagGameId = 1663;
                first.iLastSelTagType = 5;
                first.SaveSettingsToFile();

                var second = new HomePageSetting();
                second.Initialize();
                Assert.Single(second.vCustomTagList);
                Assert.Equal("星秀", second.vCustomTagList[0].sName);
                Assert.Equal(1663, second.iLastSelTagGameId);
                Assert.Equal(5, second.iLastSelTagType);
            }
            finally
            {
                File.Delete(sPath);
            }
        }

        private static BeginLiveNotice Notice(int iDefaultBitRate)
        {
            return new BeginLiveNotice
            {
                iPCDefaultBitRate = iDefaultBitRate,
                vCdnList = new List<string>(),
                vStreamInfo = new List<ZENTERIX.StreamInfo>
                {
                    new ZENTERIX.StreamInfo { sCdnType = "AL", iLineIndex = 1, iPCPriorityRate = 100, iIsHEVCSupport = 1 },
                    new ZENTERIX.StreamInfo { sCdnType = "OLD_YY", iLineIndex = 2, iPCPriorityRate = 0 },
                },
                vMultiStreamInfo = new List<MultiStreamInfo>
                {
                    new MultiStreamInfo { sDisplayName = "high", iBitRate = 2000 },
                    new MultiStreamInfo { sDisplayName = "blue", iBitRate = 4000 },
                },
            };
        }

        [Fact]
        public void Stream_PlaysDefaultBitRateOnChosenLine_ElseItsFirst()
        {
            VideoStreamItem playing = null;
            var vLines = new ObservableCollection<VideoLineItem>();
            StreamFunc.StreamLineHandle(Notice(4000), ref playing, ref vLines, 0, false);

            Assert.Single(vLines);
            Assert.Equal(2, vLines[0].vStreamItems.Count);
            Assert.Equal("AL", playing.StreamInfo.sCdnType);
            Assert.Equal(4000, playing.MultiStreamInfo.iBitRate);

            playing = null;
            vLines = new ObservableCollection<VideoLineItem>();
            StreamFunc.StreamLineHandle(Notice(8000), ref playing, ref vLines, 0, false);
            Assert.Equal(2000, playing.MultiStreamInfo.iBitRate);
        }

        private static int ReadVolume(NamedPipeClientStream client)
        {
            var pipe = WupHelper.ByteToResp<PipeProtocol>(PlayerModelTests.ReadFrame(client));
            var toClient = WupHelper.ByteToResp<ProcessToClient>(Convert.FromBase64String(Encoding.ASCII.GetString(pipe.vData.ToArray())));
            return WupHelper.ByteToResp<VolumeNotice>(toClient.vData.ToArray()).iValue;
        }

        [Fact]
        public void PlayerPipe_NoticesArriveInTheOrderSent()
        {
            string name = "h175test_" + Guid.NewGuid().ToString("N");
            var server = new WritePipeServer();
            server.CreatePipe(name);
            using (var client = new NamedPipeClientStream(".", name + "2", PipeDirection.InOut))
            {
                client.Connect(5000);
                // Sends are dropped until the server has seen the connection, so a zero volume is
                // sent until one arrives.
                var first = Task.Run(() => ReadVolume(client));
                for (int n = 0; n < 250 && !first.Wait(20); n++)
                {
                    server.SendToCPlusProtocal(new VolumeNotice { iValue = 0 });
                }
                for (int i = 1; i <= 100; i++)
                {
                    server.SendToCPlusProtocal(new VolumeNotice { iValue = i });
                }

                var vGot = new List<int>();
                while (vGot.Count < 100)
                {
                    int iValue = ReadVolume(client);
                    if (iValue != 0)
                    {
                        vGot.Add(iValue);
                    }
                }
                Assert.Equal(Enumerable.Range(1, 100), vGot);
            }
        }

        [Fact]
        public void Stream_NoUsableLine_KeepsThePassedStream()
        {
            var notice = Notice(4000);
            notice.vStreamInfo.RemoveAt(0);
            var kept = new VideoStreamItem();
            VideoStreamItem playing = kept;
            var vLines = new ObservableCollection<VideoLineItem>();

            StreamFunc.StreamLineHandle(notice, ref playing, ref vLines, 0, false);

            Assert.Empty(vLines);
            Assert.Same(kept, playing);
        }
    }
}
