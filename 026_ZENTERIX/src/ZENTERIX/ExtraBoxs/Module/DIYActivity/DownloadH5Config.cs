/*
 * Fetches, verifies, unpacks and parses a zipped H5 resource package for one rank id, then hands
 * the parsed layout to actSucceed. StartDownload sets the shared path, hash and counter fields and
 * picks where to begin: parse an already unpacked package, unpack a cached zip, or download.
 * Completion events from DownLoadImpl and UnCompressImpl chain the steps. A finished download
 * leads to an MD5 check and unpacking, and a finished unpack leads to parsing. Each failure path
 * retries within its counter limit or falls back to downloading again. Every step catches and
 * drops its exceptions, so a failed run ends without calling actSucceed.
 */
using Zenterix.ExtraBoxs.Module.DIYActivity.Tool;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using System;
using System.IO;
using System.Xml;
using BelvaTra.Log;
using System.Windows;

namespace Zenterix.ExtraBoxs.Module.DIYActivity
{
    /// <summary>
    /// Holds the state of one package request at a time. StartDownload resets or overwrites every
    /// path and counter field, so it must be called before the event handlers have anything
    /// meaningful to work on.
    /// </summary>
    class DownloadH5Config
    {
        /// <summary>
        /// Temp directory with a trailing backslash, filled in by the constructor; all package
        /// paths are built under it.
        /// </summary>
        private string sTempPath = " ";
        /// <summary>
        /// Set by StartDownload from the hash. For a hash of ab12 and a temp path of C:\Temp\, the
        /// zip is C:\Temp\ab12.zip, the resource directory is C:\Temp\ab12 and the XML is
        /// C:\Temp\ab12\H5Res.xml.
        /// </summary>
        private string sZipPath = " ";
        private string sResourceDir = " ";
        /// <summary>
        /// Expected MD5 of the zip, compared case-insensitively in UnCompressZipFile.
        /// </summary>
        private string sHashKey = " ";
        private string sXmlPath = " ";
        /// <summary>
        /// Package URL. DownloadZipResource starts a download only when it is longer than two
        /// characters, which the single-space initial value is not.
        /// </summary>
        private string sDonwloadUrl = " ";

        /// <summary>
        /// Counts calls to UnCompressZipFile, including calls that end in an MD5 mismatch and calls
        /// from the image check after parsing.
        /// </summary>
        private int iUncompressTryCount = 0;
        private int iUncompressMaxCount = 3;

        /// <summary>
        /// Counts calls to DownloadZipResource; that method shows how it is limited against the
        /// maximum.
        /// </summary>
        private int iDownloadTryCount = 0;
        private int iDownloadTryMaxCount = 3;

        private int iRankId = 0;

        private DownLoadImpl _downLoadImpl;

        private UnCompressImpl _uncompressImpl;

        /// <summary>
        /// Receives the parsed RankingViewH5ResourceData, passed as object, once parsing and the
        /// image checks pass.
        /// </summary>
        public Action<object> actSucceed;
        /// <summary>
        /// Subscribes to both helpers' events once, so the same instance serves repeated
        /// StartDownload calls, and captures the TEMP directory.
        /// </summary>
        public DownloadH5Config()
        {
            _downLoadImpl = new DownLoadImpl();
            _downLoadImpl.EventSucceed += DownLoadImpl_EventSucceed;
            _downLoadImpl.EventFailure += DownLoadImpl_EventFailure;
            _uncompressImpl = new UnCompressImpl();
            _uncompressImpl.EventSucceed += UncompressImpl_EventSucceed;
            _uncompressImpl.EventFailure += UncompressImpl_EventFailure;

            DirectoryInfo directoryInfo = new DirectoryInfo(Environment.GetEnvironmentVariable("TEMP"));
            sTempPath = directoryInfo.FullName + "\\";
        }

        /// <summary>
        /// A finished download goes straight to verification and unpacking. The unpack counter is
        /// not reset here, so tries used before the download still count.
        /// </summary>
        private void DownLoadImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                UnCompressZipFile();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parses the unpacked package; the argument and sResourceDir name the same directory.
        /// </summary>
        private void UncompressImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                LogHelper.LogInfo(string.Format("activitydiy: 下载成功,开始解压 rankId={0}", iRankId));
                this.ParseXmlToResource(sResourceDir);
            }
            catch (Exception)
            {
            }
        }

        private void UnCompressZipFile()
        {
            // Post-increment: with a maximum of 3, the values 0, 1 and 2 pass. The fourth call
            // sees 3, returns and leaves the counter at 4 until UncompressImpl_EventFailure resets
            // it.
            if (iUncompressTryCount++ >= iUncompressMaxCount)
            {
                return;
            }
            try
            {
                string fileMd5 = UnCompressImpl.GetFileMd5(sZipPath);
                // Only a zip whose MD5 matches the hash from StartDownload is unpacked. A mismatch
                // requests a fresh download, whose success event brings control back here.
                if (fileMd5.ToUpper() == sHashKey.ToUpper())
                {
                    LogHelper.LogInfo(string.Format("activitydiy: 开始解压, rankid={0},zip={1}", iRankId, sZipPath));
                    _uncompressImpl.UnCompress(sZipPath, sResourceDir);
                }
                else
                {
                    DownloadZipResource();
                    LogHelper.LogInfo(string.Format("activitydiy: md5值不一样,不能解压, rankid={0},zip={1},fileMd5={2},serverMd5={3}", iRankId, sZipPath, fileMd5, sHashKey));
                }
            }
            catch (Exception e)
            {
                //md5计算异常, 可能是本文件已经损坏,重新下载解压
                DownloadZipResource();
                LogHelper.LogInfo(string.Format("Exception rankid={0}, zip={1},err={2}", iRankId, sZipPath, e.ToString()));
            }

        }

        /// <summary>
        /// Returns false for a null or empty path and for any exception from the existence check,
        /// so the caller only handles true or false.
        /// </summary>
        private bool IsXmlFileExist(string xmlPath)
        {
            try
            {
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

        /// <summary>
        /// Reads H5Res.xml into a new RankingViewH5ResourceData, starting from its defaults and
        /// overriding only values the file supplies. Each recognised child element must carry a val
        /// attribute. A missing attribute, or a non-numeric value where a number is expected,
        /// throws; the catch below swallows it and no result is delivered. Unrecognised element
        /// names are ignored.
        /// </summary>
        private void ParseXmlToResource(string resourceDir)
        {
            try
            {
                if (!IsXmlFileExist(sXmlPath))
                {
                    LogHelper.LogInfo(string.Format("activitydiy:文件不存在,没法解析,rankid={0},xml={1}", iRankId, sXmlPath));
                    return;
                }
                RankingViewH5ResourceData resourceData = new RankingViewH5ResourceData();

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(sXmlPath);
                XmlElement rootElement = xmlDocument.DocumentElement;
                // Position values are gathered in locals and turned into Thickness margins only
                // after the loop, because each margin combines two elements that may appear in any
                // order.
                int nCloseBtnMarginRightX = RankingViewH5ResourceData.nDefaultCloseBtnRightX;
                int nCloseBtnMarginY = RankingViewH5ResourceData.nDefaultCloseBtnY;
                int nH5X = RankingViewH5ResourceData.nDefaultH5OffsetX;
                int nH5Y = RankingViewH5ResourceData.nDefaultH5OffsetY;
                int nDragOffsetX = RankingViewH5ResourceData.nDefaultDragOffsetX;
                int nDragOffsetY = RankingViewH5ResourceData.nDefaultDragOffsetY;
                bool IsSetBkPic = false;
                bool IsHaveClose = false;

                foreach (XmlNode node in rootElement.ChildNodes) //遍历所有子节点
                {
                    if (node.Name == "WinWidth")
                    {
                        // Sizes are taken only when positive, so 0 or a negative value keeps the
                        // default. The H5 and drag positions below follow the same rule.
                        int nWidth = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nWidth > 0)
                        {
                            resourceData.WinWidth = nWidth;
                        }
                    }
                    else if (node.Name == "WinHeight")
                    {
                        int nHeight = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nHeight > 0)
                        {
                            resourceData.WinHeight = nHeight;
                        }
                    }
                    else if (node.Name == "BkPic")
                    {
                        string bkPic = node.Attributes["val"].Value.ToString();
                        if(bkPic.Length > 0)
                        {
                            // Image names are relative to the package: bg.png under C:\Temp\ab12
                            // becomes C:\Temp\ab12\bg.png.
                            resourceData.BkPic = resourceDir + "\\" + bkPic;
                            IsSetBkPic = true;
                        }
                    }
                    else if (node.Name == "H5Width")
                    {
                        int nWidth = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nWidth > 0)
                        {
                            resourceData.H5Width = nWidth;
                        }
                    }
                    else if (node.Name == "H5Height")
                    {
                        int nHeight = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nHeight > 0)
                        {
                            resourceData.H5Height = nHeight;
                        }
                    }
                    else if (node.Name == "H5PosX")
                    {
                        int anchorBkOffsetX = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (anchorBkOffsetX > 0)
                        {
                            nH5X = anchorBkOffsetX;
                        }
                    }
                    else if (node.Name == "H5PosY")
                    {
                        int anchorBkOffsetY= System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (anchorBkOffsetY > 0)
                        {
                            nH5Y = anchorBkOffsetY;
                        }
                    }
                    else if (node.Name == "DragWidth")
                    {
                        int nWidth = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nWidth > 0)
                        {
                            resourceData.DragWidth = nWidth;
                        }
                    }
                    else if (node.Name == "DragHeight")
                    {
                        int nHeight = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nHeight > 0)
                        {
                            resourceData.DragHeight = nHeight;
                        }
                    }
                    else if (node.Name == "DragPosX")
                    {
                        int nDragRPosX = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nDragRPosX > 0)
                        {
                            nDragOffsetX = nDragRPosX;
                        }
                    }
                    else if (node.Name == "DragPosY")
                    {
                        int nDragPosY = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nDragPosY > 0)
                        {
                            nDragOffsetY = nDragPosY;
                        }
                    }
                    else if (node.Name == "CloseBtnPosRightX")
                    {
                        int nCloseBtnPosX = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        // Unlike the other numbers, the close button offsets accept 0 as well as
                        // positive values.
                        if (nCloseBtnPosX >= 0)
                        {
                            nCloseBtnMarginRightX = nCloseBtnPosX;
                        }
                    }
                    else if (node.Name == "CloseBtnPosY")
                    {
                        int nCloseBtnPosY = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nCloseBtnPosY >= 0)
                        {
                            nCloseBtnMarginY = nCloseBtnPosY;
                        }
                    }
                    else if (node.Name == "CloseBtnSize")
                    {
                        int nSize = System.Convert.ToInt32(node.Attributes["val"].Value.ToString());
                        if (nSize > 0)
                        {
                            resourceData.closeBtnSize = nSize;
                        }
                    }
                    else if (node.Name == "CloseBtnNormal")
                    {
                        string closeBtn = node.Attributes["val"].Value.ToString();
                        if (closeBtn.Length > 0)
                        {
                            resourceData.closeBtnNormal = resourceDir + "\\" + closeBtn;
                            // Only the normal close image takes part in the existence check below;
                            // the hover and click images are taken without checking.
                            IsHaveClose = true;
                        }
                    }
                    else if (node.Name == "CloseBtnHover")
                    {
                        string closeBtn = node.Attributes["val"].Value.ToString();
                        if (closeBtn.Length > 0)
                        {
                            resourceData.closeBtnHover = resourceDir + "\\" + closeBtn;
                        }
                    }
                    else if (node.Name == "CloseBtnClick")
                    {
                        string closeBtn = node.Attributes["val"].Value.ToString();
                        if (closeBtn.Length > 0)
                        {
                            resourceData.closeBtnClick = resourceDir + "\\" + closeBtn;
                        }
                    }
                }
                // Checks that the background image named in the XML really exists. If it is
                // missing, the resource directory is deleted and the zip unpacked again, which
                // uses one of the unpack tries. Once those are used up, UnCompressZipFile returns
                // and nothing further happens from this path.
                if (IsSetBkPic && resourceData.BkPic.Length > 0)
                {
                    if(!File.Exists(resourceData.BkPic))
                    {
                        LogHelper.LogInfo(string.Format("activitydiy:解析成功,随机验证anchorBkPic失败,重新解压,rankid={0},xml={1}", iRankId, sXmlPath));
                        if (Directory.Exists(sResourceDir))
                        {
                            Directory.Delete(sResourceDir, true);
                        }
                        UnCompressZipFile();
                        return;
                    }
                }
                // Same check and recovery for the normal close button image.
                if (IsHaveClose && resourceData.closeBtnNormal.Length > 0)
                {
                    if(!File.Exists(resourceData.closeBtnNormal))
                    {
                        LogHelper.LogInfo(string.Format("activitydiy:解析成功,随机验证closeBtnNormal失败,重新解压,rankid={0},xml={1}", iRankId, sXmlPath));
                        if (Directory.Exists(sResourceDir))
                        {
                            Directory.Delete(sResourceDir, true);
                        }
                        UnCompressZipFile();
                        return;
                    }
                }
                // Thickness takes left, top, right and bottom. The H5 and drag areas get left and
                // top offsets, while the close button gets a top and a right offset.
                resourceData.H5Margin = new Thickness(nH5X, nH5Y, 0, 0);
                resourceData.CloseBtnMargin = new Thickness(0, nCloseBtnMarginY, nCloseBtnMarginRightX, 0);
                resourceData.DragMargin = new Thickness(nDragOffsetX, nDragOffsetY, 0, 0);
                
                LogHelper.LogInfo(string.Format("activitydiy:解析成功,随机验证图片通过,rankid={0},xml={1}", iRankId, sXmlPath));

                // Reached only after both image checks pass; with no subscriber the result is
                // discarded.
                actSucceed?.Invoke(resourceData);
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Counts every call, even when no download is started. The limit of max + 1 allows counts
        /// 1 to 4 with a maximum of 3. That covers the first call plus three retries from
        /// DownLoadImpl_EventFailure, which retries only while the count is at most 3.
        /// </summary>
        private void DownloadZipResource()
        {
            iDownloadTryCount++;
            LogHelper.LogInfo(string.Format("activitydiy: Enter DownloadH5Config DownloadZipResource trycount={0},rankId={1}, url={2}", iDownloadTryCount, iRankId, sDonwloadUrl));
            if (sDonwloadUrl.Length > 2 && iDownloadTryCount <= iDownloadTryMaxCount + 1)
            {
                _downLoadImpl.Download(sDonwloadUrl, sZipPath);
            }
            
        }
        /// <summary>
        /// 下载资源失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLoadImpl_EventFailure(object sender, EventArgs e)
        {
            try
            {
                // Without a URL there is nothing to retry.
                if (string.IsNullOrEmpty(sDonwloadUrl))
                {
                    return;
                }

                if (iDownloadTryCount <= iDownloadTryMaxCount)
                {
                    DownloadZipResource();
                }
                LogHelper.LogInfo(string.Format("activitydiy rankid={0} TryCout={1} ,url={2}", iRankId, iDownloadTryCount, sDonwloadUrl));
            }
            catch (Exception)
            {
            }
        }

        private void UncompressImpl_EventFailure(object sender, EventArgs e)
        {
            try
            {
                // A failed unpack is retried from the same zip while it exists and tries remain.
                // Otherwise the counter is reset, so the next downloaded zip gets a full three
                // tries, and a new download is requested, still subject to the download limit.
                if (File.Exists(sZipPath) && iUncompressTryCount < iUncompressMaxCount)
                {
                    UnCompressZipFile();
                    LogHelper.LogInfo(string.Format("activitydiy 解压失败,重新解压 rankid={0}, TryCout={1}, zip={2} ", iRankId, iUncompressTryCount, sZipPath));
                    return;
                }
                iUncompressTryCount = 0;
                DownloadZipResource();
                LogHelper.LogInfo(string.Format("activitydiy 文件不存在或者超过失败次数,重新下载 rankid={0}, downlodTryCout={1}, zip={2}, url={3}", iRankId, iDownloadTryCount, sZipPath, sDonwloadUrl));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="url"></param>
        /// <param name="hash"></param>
        public void StartDownload(int randId, string url, string hash)
        {
            try
            {
                iRankId = randId;

                LogHelper.LogInfo(string.Format("activitydiy Enter StartDownload: randId={0},hash={1},url={2}", randId, hash, url));
                sResourceDir = sTempPath + hash;
                sZipPath = sResourceDir + ".zip";
                sHashKey = hash;
                sXmlPath = sResourceDir + "\\H5Res.xml";
                sDonwloadUrl = url;
                // Both counters are reset for each request, so the retry limits apply to this
                // package alone.
                iUncompressTryCount = 0;
                iDownloadTryCount = 0;
                //本地文件存在,直接解压，不存在,下载资源
                if (File.Exists(sZipPath))
                {
                    // When the XML is already unpacked, the zip is not checked against the hash.
                    // Parsing still checks the images and unpacks again if they are missing.
                    if (File.Exists(sXmlPath))
                    {
                        LogHelper.LogInfo(string.Format("activitydiy: zip和xml都存在,直接解析使用 rankid={0},zip={1},xml={2}", randId, sZipPath, sXmlPath));
                        ParseXmlToResource(sResourceDir);
                    }
                    else
                    {
                        LogHelper.LogInfo(string.Format("activitydiy: zip存在,xml不存在,去解压, rankid={0},zip={1},xml={2}",  randId, sZipPath, sXmlPath));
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
