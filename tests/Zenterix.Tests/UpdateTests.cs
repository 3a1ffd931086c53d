extern alias update;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using BelvaTra;
using Wup;
using Xunit;
using Zenterix.UpdatePlugin;
using ZENTERIX;
using static Zenterix.UpdatePlugin.Impl;

namespace Zenterix.Tests
{
    public class UpdateTests
    {
        private static string UpdateInfoBase64(GetMobileUpdateInfoRsp rsp)
        {
            return WupHelper.RspToBase64(new UpdateArgs { tId = new UserId { lUid = 9 }, tUpdateInfoRsp = rsp, iTestMode = 1 });
        }

        private static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zenterix-update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void ParseUpdateInfo_ReadsTheUpdaterArgumentAndGivesNullForGarbage()
        {
            string info = UpdateInfoBase64(new GetMobileUpdateInfoRsp { iIsUpdate = 1, sNewVersion = "6.1.0", sAppUrl = "http://cdn.example/pkg.7z", sFileMd5 = "abc" });

            var args = UpdateHelper.ParseUpdateInfo(info);

            Assert.Equal(9, args.tId.lUid);
            Assert.Equal(1, args.iTestMode);
            Assert.Equal(1, args.tUpdateInfoRsp.iIsUpdate);
            Assert.Equal("6.1.0", args.tUpdateInfoRsp.sNewVersion);
            Assert.Equal("http://cdn.example/pkg.7z", args.tUpdateInfoRsp.sAppUrl);
            Assert.Null(UpdateHelper.ParseUpdateInfo("not base64!"));
        }

        [Fact]
        public void UpdateFlow_StopsBeforeDownloadWhenNoUpdateOrNoInfo()
        {
            List<UpdateFlow.Status> Run(string info)
            {
                var flow = new UpdateFlow(new Dictionary<ParaEnum, string>
                {
                    [ParaEnum.InfoPara] = info,
                    [ParaEnum.VersionPara] = "6.0.0",
                    [ParaEnum.LauncherPathPara] = "",
                });
                var statuses = new List<UpdateFlow.Status>();
                flow.UpdateStatusChangedEventHandler += s => statuses.Add(s);
                flow.Start();
                return statuses;
            }

            Assert.Equal(new[] { UpdateFlow.Status.UPDATE_STEP_INIT, UpdateFlow.Status.UPDATE_STEP_NO_NEED_UPDATE },
                Run(UpdateInfoBase64(new GetMobileUpdateInfoRsp { iIsUpdate = 0 })));
            // Args that carry no update answer fail before anything is fetched.
            Assert.Equal(new[] { UpdateFlow.Status.UPDATE_STEP_INIT, UpdateFlow.Status.UPDATE_STEP_FAILED },
                Run(WupHelper.RspToBase64(new UpdateArgs { tId = new UserId() })));
        }

        [Fact]
        public void IsNeedDownloadFile_KeepsOnlyACachedFileWhoseMd5Matches()
        {
            string dir = NewTempDir();
            try
            {
                var helper = new UpdateHelper();
                string file = Path.Combine(dir, "pkg.7z");
                File.WriteAllText(file, "package");
                string md5 = helper.File2MD5(file);

                Assert.Equal(helper.String2MD5("package"), md5);
                Assert.False(helper.IsNeedDownloadFile(file, md5));
                Assert.True(helper.IsNeedDownloadFile(file, "0123456789abcdef0123456789abcdef"));
                Assert.True(helper.IsNeedDownloadFile(file, ""));
                Assert.True(helper.IsNeedDownloadFile(Path.Combine(dir, "missing.7z"), md5));
                Assert.Equal("pkg.7z", helper.GetFileNameByUrl("http://cdn.example/a/pkg.7z"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UncompressFile_ReplacesTheTargetWithTheArchiveAndReportsProgress()
        {
            string dir = NewTempDir();
            try
            {
                string archive = Path.Combine(dir, "pkg.zip");
                using (var zip = ZipFile.Open(archive, ZipArchiveMode.Create))
                {
                    using (var w = new StreamWriter(zip.CreateEntry("Client/DaldeVio.exe.config").Open()))
                    {
                        w.Write("new");
                    }
                }
                string target = Path.Combine(dir, "out");
                Directory.CreateDirectory(target);
                File.WriteAllText(Path.Combine(target, "stale.txt"), "old");
                var helper = new UpdateHelper();
                var progress = new List<double>();
                helper.UncompressProgressChangedEventHandler += p => progress.Add(p);

                Assert.Equal(UpdateHelper.ErrorType.NO_ERROR, helper.UncompressFile(archive, target));

                Assert.Equal("new", File.ReadAllText(Path.Combine(target, "Client", "DaldeVio.exe.config")));
                Assert.False(File.Exists(Path.Combine(target, "stale.txt")));
                Assert.Equal(100, progress[progress.Count - 1]);
                Assert.Equal(UpdateHelper.ErrorType.FAILED_UC_EXCEPTION, helper.UncompressFile(Path.Combine(dir, "missing.7z"), target));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UpdatePopup_ShownUpToTheCountPerVersionAndNotTwiceWithinTheInterval()
        {
            // The popup records live in the user's data folder, under the folder the helper names.
            string dir = Path.Combine(FXService.Instance.AppBasePath, "ZenterixUpdate");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            try
            {
                var helper = new update::Zenterix.Update.ViewModel.UpdateHelper();
                Assert.True(helper.IsNeedShowUpdateWnd("6.1.0"));

                // Interval 0: only the count per version limits the popup.
                helper.InsertUpdateInfoByAppServerSetting(2, 0);
                helper.InsertUpdateInfoByUpdateShow("6.1.0");
                Assert.True(helper.IsNeedShowUpdateWnd("6.1.0"));
                helper.InsertUpdateInfoByUpdateShow("6.1.0");
                Assert.False(helper.IsNeedShowUpdateWnd("6.1.0"));
                Assert.True(helper.IsNeedShowUpdateWnd("6.2.0"));

                helper.InsertUpdateInfoByAppServerSetting(2, 24);
                Assert.False(new update::Zenterix.Update.ViewModel.UpdateHelper().IsNeedShowUpdateWnd("6.2.0"));
            }
            finally
            {
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}
