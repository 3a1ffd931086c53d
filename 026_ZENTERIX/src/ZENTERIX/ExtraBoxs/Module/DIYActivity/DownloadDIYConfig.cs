/*
 * Fetches a zipped DIY ranking skin package, checks it, and turns its XML into a
 * RankingViewDIYResourceData that is passed to actSucceed. StartDownload builds every path from
 * the TEMP folder and the hash. It then starts at one of three points depending on what is already
 * on disk: parsing, unpacking or downloading. A finished download leads to an MD5 check and an
 * unpack, and a finished unpack leads to parsing. Parsing reports success only if two sample
 * images exist, and each failure loops back through the shared retry counters. All state lives in
 * instance fields, and each StartDownload call overwrites it.
 */
using Zenterix.ExtraBoxs.Module.DIYActivity.Tool;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using System;
using System.IO;
using System.Xml;


namespace Zenterix.ExtraBoxs.Module.DIYActivity
{

    internal class DownloadDIYConfig
    {
        /// <summary>
        /// Both helpers report back through the events wired in the constructor, and those handlers
        /// chain download, then unpack, then parse.
        /// </summary>
        DownLoadImpl _downLoadImpl;
        UnCompressImpl _uncompressImpl;
        /// <summary>
        /// Retry counters shared by every path that downloads or unpacks. StartDownload sets both
        /// to zero, and UncompressImpl_EventFailure resets the unpack count before it falls back to
        /// a fresh download.
        /// </summary>
        int iUncompressTryCount = 0, iDownloadTryCount = 0;
        int iRankId;

        /// <summary>
        /// Path and key fields start as a single space rather than null, so the Length and ToUpper
        /// calls on them do not throw before StartDownload fills them. The one-character URL also
        /// fails the Length &gt; 2 test, so no download starts before StartDownload.
        /// </summary>
        String sTempPath = " ";
        String sZipPath = " ";
        String sResourceDir = " ";
        /// <summary>
        /// Serves both as the expected MD5 of the zip, compared case-insensitively, and as the base
        /// name of the zip file and of its unpack folder.
        /// </summary>
        String sHashKey = " ";
        String sXmlPath = " ";
        String sDonwloadUrl = " ";
        /// <summary>
        /// Limits the counters above are compared against. For downloads, DownloadZipResource
        /// allows the count to reach one more than this value.
        /// </summary>
        int iUncompressMaxCount = 3;
        int iDownloadTryMaxCount = 3;

        /// <summary>
        /// Receives the parsed RankingViewDIYResourceData as an Object, only after both image
        /// checks in ParseXmlToResource pass.
        /// </summary>
        public Action<Object> actSucceed;

        //初始化
        public DownloadDIYConfig()
        {
            _downLoadImpl = new DownLoadImpl();
            _downLoadImpl.EventSucceed += DownLoadImpl_EventSucceed;
            _downLoadImpl.EventFailure += DownLoadImpl_EventFailure;

            _uncompressImpl = new UnCompressImpl();
            _uncompressImpl.EventSucceed += UncompressImpl_EventSucceed;
            _uncompressImpl.EventFailure += UncompressImpl_EventFailure;

            // sTempPath ends with a backslash so StartDownload can append the hash directly; for
            // example, C:\Tmp becomes C:\Tmp\.
            var tempDir = Environment.GetEnvironmentVariable("TEMP");
            var wzDir = new DirectoryInfo(tempDir);
            sTempPath = wzDir.FullName + "\\";
        }

        //资源下载成功
        private void DownLoadImpl_EventSucceed(Object sender, EventArgs e)
        {
            // Download success moves straight to the MD5 check and unpack. The empty catch keeps
            // any exception from escaping into the code that raised the event.
            try
            {
                UnCompressZipFile();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs once UnCompressImpl reports success and parses the XML found under sResourceDir.
        /// Errors are swallowed the same way as in the other handlers.
        /// </summary>
        private void UncompressImpl_EventSucceed(Object sender, EventArgs e)
        {
            try
            {
                LogHelper.LogInfo($"activitydiy: 下载成功,开始解压 rankId={iRankId}");
                ParseXmlToResource(sResourceDir);
            }
            catch (Exception)
            {

            }
        }

        //解压资源
        private void UnCompressZipFile()
        {
            // The count rises before the MD5 check, so every attempt uses up one unpack try. That
            // includes attempts started by the parse check and by the unpack failure handler,
            // which both compare against iUncompressMaxCount.
            iUncompressTryCount++;
            try
            {
                // A hash mismatch, or any exception while hashing (for example a missing zip),
                // starts a new download instead of unpacking. That path has its own counter, so
                // this loop stops once the download tries run out.
                var sFileMd5 = UnCompressImpl.GetFileMd5(sZipPath);
                if (sFileMd5.ToUpper() == sHashKey.ToUpper())
                {
                    LogHelper.LogInfo($"activitydiy: 开始解压, rankid={iRankId},zip={sZipPath}");
                    _uncompressImpl.UnCompress(sZipPath, sResourceDir);
                }
                else
                {
                    DownloadZipResource();
                    LogHelper.LogInfo($"activitydiy: md5值不一样,不能解压, rankid={iRankId},zip={sZipPath},fileMd5={sFileMd5},serverMd5={sHashKey}");
                }
            }
            catch (Exception ex)
            {
                DownloadZipResource();
                LogHelper.LogInfo($"Exception rankid={iRankId}, zip={sZipPath},err={ex.ToString()}");
            }
        }

        //资源包名只能是单个文件名
        private static bool IsPlainFileName(String name)
        {
            // The hash becomes a folder and file name under TEMP, so it is rejected when empty,
            // when it holds any character Path.GetInvalidFileNameChars lists (on Windows this
            // includes both slashes), or when it is "." or "..".
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "."
                && name != "..";
        }

        //资源文件必须位于资源目录内
        private static String GetResourceFilePath(String resourceDir, String name)
        {
            // The trailing separator stops a sibling folder from passing the prefix test. With
            // base C:\T\abc\, the name "x.png" resolves to C:\T\abc\x.png and passes, while
            // "..\abcd\x.png" resolves to C:\T\abcd\x.png and throws.
            var sBase = Path.GetFullPath(resourceDir).TrimEnd('\\', '/') + "\\";
            var sFull = Path.GetFullPath(resourceDir + "\\" + name);
            if (!sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException($"resource file outside package directory: {name}");
            }
            // The checked path is returned in its unnormalized form. The InvalidDataException
            // above ends in ParseXmlToResource's catch, so no success is reported for that
            // package.
            return resourceDir + "\\" + name;
        }

        //判断文件是否存在
        private bool IsXmlFileExist(String xmlPath)
        {
            try
            {
                // A null or empty path counts as missing, and any exception from the check is also
                // treated as missing.
                if (xmlPath == null || xmlPath.Length == 0)
                {
                    return false;
                }

                return File.Exists(xmlPath);

            }
            catch (Exception)
            {
            }
            return false;
        }

        //解析资源
        private void ParseXmlToResource(String resourceDir)
        {
            try
            {
                // With no XML, parsing stops without a callback and without starting any retry.
                if (!IsXmlFileExist(sXmlPath))
                {
                    LogHelper.LogInfo($"activitydiy:文件不存在,没法解析,rankid={iRankId},xml={sXmlPath}");
                    return;
                }

                var oData = new RankingViewDIYResourceData();
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(sXmlPath);

                // Only direct children of the root element are read, and names not listed below
                // are ignored. If a name appears twice, the later node overwrites the earlier
                // value. Every known node must carry a "val" attribute; a missing one throws, and
                // parsing ends in the catch with no callback.
                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    // Color and text values are copied as given. An empty val leaves the field at
                    // whatever RankingViewDIYResourceData starts with.
                    if (node.Name == "nickColor")
                    {
                        var sNickColor = node.Attributes["val"].Value.ToString();
                        if (sNickColor.Length > 0)
                        {
                            oData.nickColor = sNickColor;
                        }
                    }
                    else if (node.Name == "unitNameColor")
                    {
                        var sUnitNameColor = node.Attributes["val"].Value.ToString();
                        if (sUnitNameColor.Length > 0)
                        {
                            oData.unitNameColor = sUnitNameColor;
                        }
                    }
                    else if (node.Name == "unitNumColor")
                    {
                        var sUnitNumColor = node.Attributes["val"].Value.ToString();
                        if (sUnitNumColor.Length > 0)
                        {
                            oData.unitNumColor = sUnitNumColor;
                        }
                    }
                    else if (node.Name == "coreName")
                    {
                        var sCoreName = node.Attributes["val"].Value.ToString();
                        if (sCoreName.Length > 0)
                        {
                            oData.coreName = sCoreName;
                        }
                    }
                    else if (node.Name == "rankHeaderColor")
                    {
                        var sRankHeaderColor = node.Attributes["val"].Value.ToString();
                        if (sRankHeaderColor.Length > 0)
                        {
                            oData.rankHeaderColor = sRankHeaderColor;
                        }
                    }
                    else if (node.Name == "rankNumColor")
                    {
                        var sRankNumColor = node.Attributes["val"].Value.ToString();
                        if (sRankNumColor.Length > 0)
                        {
                            oData.rankNumColor = sRankNumColor;
                        }
                    }
                    else if (node.Name == "rankNickColor")
                    {
                        var sRankNickColor = node.Attributes["val"].Value.ToString();
                        if (sRankNickColor.Length > 0)
                        {
                            oData.rankNickColor = sRankNickColor;
                        }
                    }
                    else if (node.Name == "rankValColor")
                    {
                        var sRankValColor = node.Attributes["val"].Value.ToString();
                        if (sRankValColor.Length > 0)
                        {
                            oData.rankValColor = sRankValColor;
                        }
                    }
                    else if (node.Name == "bkPic")
                    {
                        // Image values are file names inside the package; each becomes a full path
                        // through GetResourceFilePath, which throws for names that leave the
                        // package folder.
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.bkPic = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "headerHeight")
                    {
                        // Numeric nodes go through Convert.ToInt32, so a non-numeric val throws
                        // and the whole parse ends in the catch without a callback.
                        var iPic = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        oData.headerHeight = iPic;
                    }
                    else if (node.Name == "shaderBegPosY")
                    {
                        var iPic = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        oData.shaderBegPosY = iPic;
                    }
                    else if (node.Name == "shaderPic")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.shaderPic = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "anchorBkPic")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.anchorBkPic = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "anchorBegPosY")
                    {
                        var iPic = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        oData.anchorBegPosY = iPic;
                    }

                    else if (node.Name == "rankBkPic")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.rankBkPic = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "rankBegPosY")
                    {
                        var iPic = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        oData.rankBegPosY = iPic;
                    }
                    else if (node.Name == "rankBkEmptyPic")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.rankBkEmptyPic = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "rankNumPic1")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.rankNumPic1 = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "rankNumPic2")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.rankNumPic2 = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "rankNumPic3")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.rankNumPic3 = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "rankNumPic4")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.rankNumPic4 = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "bottomBkPic")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.bottomBkPic = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "anchorDefaultPicBig")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.anchorDefaultPicBig = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "anchorDefaultPicSmall")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.anchorDefaultPicSmall = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "closeBtnNormal")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.closeBtnNormal = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "closeBtnHover")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.closeBtnHover = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "closeBtnClick")
                    {
                        var sPic = node.Attributes["val"].Value.ToString();
                        if (sPic.Length > 0)
                        {
                            oData.closeBtnClick = GetResourceFilePath(resourceDir, sPic);
                        }
                    }
                    else if (node.Name == "scrollbarColor")
                    {
                        var sScrollbarColor = node.Attributes["val"].Value.ToString();
                        if (sScrollbarColor.Length > 0)
                        {
                            oData.scrollbarColor = sScrollbarColor;
                        }

                    }
                    else if (node.Name == "boderWidth")
                    {
                        var iBoderWidth = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        oData.boderWidth = iBoderWidth;
                    }

                }

                // Two image paths are checked as a sign that the unpack finished; if one is
                // missing, the folder is deleted and the zip is unpacked again while the unpack
                // count allows.
                if (oData.anchorBkPic.Length > 0 && !File.Exists(oData.anchorBkPic))
                {
                    LogHelper.LogInfo($"activitydiy:解析成功,随机验证anchorBkPic失败,重新解压,rankid={iRankId},xml={sXmlPath}");
                    if (Directory.Exists(sResourceDir))
                    {
                        // The folder is removed with its contents before the zip is unpacked
                        // again.
                        Directory.Delete(sResourceDir, true);
                    }
                    // Once the unpack count passes the maximum, the method only returns:
                    // actSucceed is not raised, and nothing else retries.
                    if (iUncompressTryCount <= iUncompressMaxCount)
                    {
                        UnCompressZipFile();
                    }
                    return;
                }
                if (oData.closeBtnNormal.Length > 0 && !File.Exists(oData.closeBtnNormal))
                {
                    LogHelper.LogInfo($"activitydiy:解析成功,随机验证closeBtnNormal失败,重新解压,rankid={iRankId},xml={sXmlPath}");
                    if (Directory.Exists(sResourceDir))
                    {
                        Directory.Delete(sResourceDir, true);
                    }
                    if (iUncompressTryCount <= iUncompressMaxCount)
                    {
                        UnCompressZipFile();
                    }
                    return;
                }
                LogHelper.LogInfo($"activitydiy:解析成功,随机验证图片通过,rankid={iRankId},xml={sXmlPath}");
                // Reached only when both sample images exist or their paths are empty. Subscribers
                // must cast the Object back to RankingViewDIYResourceData.
                actSucceed?.Invoke(oData);
            }
            catch (Exception)
            {

            }
        }

        //资源下载失败
        //重新下载
        private void DownloadZipResource()
        {
            // With iDownloadTryMaxCount at 3, counts 1 to 4 are allowed, so one StartDownload can
            // trigger at most four downloads across all callers. Each call raises the count even
            // when no download starts.
            iDownloadTryCount++;
            LogHelper.LogInfo($"activitydiy: Enter DownloadDIYConfig DownloadZipResource trycount={iDownloadTryCount},rankId={iRankId}, url={sDonwloadUrl}");
            if (sDonwloadUrl.Length > 2 && iDownloadTryCount <= iDownloadTryMaxCount + 1)
            {
                _downLoadImpl.Download(sDonwloadUrl, sZipPath);
            }

        }
        private void DownLoadImpl_EventFailure(Object sender, EventArgs e)
        {
            try
            {
                // A failed download retries only while the count is at most 3. The fourth
                // attempt's failure therefore stops the chain, and only the log line is written.
                if (iDownloadTryCount <= iDownloadTryMaxCount)
                {
                    DownloadZipResource();
                }
                LogHelper.LogInfo($"activitydiy rankid={iRankId} TryCout={iDownloadTryCount} ,url={sDonwloadUrl}");

            }
            catch (Exception)
            {

            }
        }

        private void UncompressImpl_EventFailure(Object sender, EventArgs e)
        {
            try
            {
                // Unpacking is retried from the same zip while it exists and tries remain.
                // Otherwise the unpack count goes back to zero and a fresh download is requested,
                // which gives the new file its own full set of unpack tries.
                if (File.Exists(sZipPath) && iUncompressTryCount <= iUncompressMaxCount)
                {
                    UnCompressZipFile();
                    LogHelper.LogInfo($"activitydiy 解压失败,重新解压 rankid={iRankId}, TryCout={iUncompressTryCount}, zip={sZipPath} ");
                }
                else
                {
                    iUncompressTryCount = 0;
                    DownloadZipResource();
                    LogHelper.LogInfo($"activitydiy 文件不存在或者超过失败次数,重新下载 rankid={iRankId}, downlodTryCout={iDownloadTryCount}, zip={sZipPath}, url={sDonwloadUrl}");
                }
            }
            catch (Exception)
            {

            }
        }




        //外部接口
        public void StartDownload(int randId, String url, string hash)
        {
            try
            {
                iRankId = randId;
                LogHelper.LogInfo($"activitydiy Enter StartDownload: randId={randId},hash={hash},url={url}");
                // The hash is checked before any field changes, so a rejected call leaves the
                // previous package's paths and counters untouched.
                if (!IsPlainFileName(hash))
                {
                    LogHelper.LogInfo($"activitydiy: hash不是有效文件名,忽略 rankid={randId},hash={hash}");
                    return;
                }
                // For TEMP C:\Tmp, hash ABC and randId 7, this gives folder C:\Tmp\ABC, zip
                // C:\Tmp\ABC.zip and XML C:\Tmp\ABC\7.xml.
                sResourceDir = sTempPath + hash;
                sZipPath = sResourceDir + ".zip";
                sHashKey = hash;
                sXmlPath = sResourceDir + "\\" + $"{randId}" + ".xml";
                sDonwloadUrl = url;

                iUncompressTryCount = 0;
                iDownloadTryCount = 0;
                // Existing files are reused. With both zip and XML present, parsing starts with no
                // MD5 check. With only the zip present, it is verified and unpacked. Otherwise a
                // download starts.
                if (File.Exists(sZipPath))
                {
                    if (File.Exists(sXmlPath))
                    {
                        LogHelper.LogInfo($"activitydiy: zip和xml都存在,直接解析使用 rankid={randId},zip={sZipPath},xml={sXmlPath}");
                        //解析文件
                        ParseXmlToResource(sResourceDir);
                    }
                    else
                    {
                        LogHelper.LogInfo($"activitydiy: zip存在,xml不存在,去解压, rankid={randId},zip={sZipPath},xml={sXmlPath}");
                        UnCompressZipFile();
                    }
                }
                else
                {
                    DownloadZipResource();
                }
            }
            catch (Exception)
            {

            }

        }



    }

}
