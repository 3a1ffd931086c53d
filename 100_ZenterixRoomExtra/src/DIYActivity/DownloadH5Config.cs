/*
 * Fetches, verifies, unpacks and parses a zipped H5 resource pack, then hands the resulting
 * RankingViewH5ResourceData to actSucceed. StartDownload builds every path from the temp folder
 * and the hash, resets both retry counters and starts at the step the files on disk allow: parse,
 * unpack or download. From there the chain moves through the DownLoadImpl and UnCompressImpl event
 * handlers. A finished download leads to an MD5 check and unpack, and a finished unpack leads to
 * parsing. Failures loop back to an earlier step until a counter runs out. The handlers read the
 * shared path and counter fields at the moment they run.
 */
using System;
using System.IO;
using System.Windows;
using System.Security.Cryptography;
using System.Xml;
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;
using System.Net.Sockets;
using Zenterix.RoomExtra.DIYActivity.Tool;
using Zenterix.RoomExtra.DIYActivity.ViewModel;

namespace Zenterix.RoomExtra.DIYActivity
{
    class DownloadH5Config
    {
        /// <summary>
        /// 临时目录
        /// </summary>
        private string sTempPath = @" ";
        /// <summary>
        /// Counts UnCompressZipFile calls since the last reset. With the post-increment test in
        /// UnCompressZipFile, a max of 3 allows three unpack attempts.
        /// </summary>
        private int iUncompressTryCount;
        private int iUncompressMaxCount = 3;
        /// <summary>
        /// Counts DownloadZipResource calls. DownloadZipResource allows up to iDownloadTryMaxCount
        /// + 1 downloads (4 with the value 3), while the failure handler stops retrying once the
        /// count passes iDownloadTryMaxCount.
        /// </summary>
        private int iDownloadTryCount;
        private int iDownloadTryMaxCount = 3;
        /// <summary>
        /// Used only in log messages.
        /// </summary>
        private int iRankId;

        private DownLoadImpl _downLoadImpl;                
        private UnCompressImpl _uncompressImpl;

        /// <summary>
        /// Set by StartDownload from the hash H: the zip is TEMP\H.zip, the resource folder TEMP\H,
        /// the hash key H itself and the XML TEMP\H\H5Res.xml.
        /// </summary>
        String sZipPath = @" ";
        String sResourceDir = @" ";
        String sHashKey = @" ";
        String sXmlPath = @" ";
        string sDonwloadUrl = " ";

        /// <summary>
        /// Receives the parsed RankingViewH5ResourceData as an object. Assign it before
        /// StartDownload, because a run whose zip and XML are already cached reaches it during that
        /// call; if it is null, a successful parse is only logged.
        /// </summary>
        public System.Action<object> actSucceed;


        public DownloadH5Config()
        {
            // The handlers are attached once here, and the same two helper instances serve every
            // later StartDownload call.
            _downLoadImpl = new DownLoadImpl();
            _downLoadImpl.EventSucceed += DownLoadImpl_EventSucceed;
            _downLoadImpl.EventFailure += DownLoadImpl_EventFailure;

            _uncompressImpl = new UnCompressImpl();
            _uncompressImpl.EventSucceed += UncompressImpl_EventSucceed;
            _uncompressImpl.EventFailure += UncompressImpl_EventFailure;

            // If TEMP is not set, GetEnvironmentVariable returns null and the DirectoryInfo
            // constructor throws, so the object cannot be built.
            DirectoryInfo temp = new DirectoryInfo(System.Environment.GetEnvironmentVariable("TEMP"));
            sTempPath = temp.FullName + "\\";
        }

        /// <summary>
        /// Any exception from the unpack step is swallowed here. UnCompressZipFile already turns
        /// its own failures into a new download.
        /// </summary>
        private void DownLoadImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                //下载成功，开始解压
                UnCompressZipFile();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Unpacking has finished, so the XML inside sResourceDir is parsed next. Parsing may loop
        /// back to unpacking if a referenced image is missing.
        /// </summary>
        private void UncompressImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                String sLogMsg = string.Format("activitydiy: 下载成功,开始解压 rankId={0}", iRankId);
                Logging.Impl.Info(sLogMsg);

                ParseXmlToResource(sResourceDir);
            }
            catch (Exception)
            {

            }
        }


        private void UnCompressZipFile()
        {
            // The count is compared before it grows. With a max of 3, calls seen at 0, 1 and 2
            // proceed, and later ones end the chain silently until StartDownload or the unpack
            // failure handler resets the count.
            if (iUncompressTryCount++ >= iUncompressMaxCount)
            {
                return;
            }

            try
            {

                // The hash given to StartDownload serves as the expected MD5 of the zip. ToUpper
                // on both sides lets lower- and upper-case hex digits compare equal.
                String sFileMd5 = UnCompressImpl.GetFileMd5(sZipPath);
                if (sFileMd5.ToUpper() == sHashKey.ToUpper())
                {
                    String sLogMsg = string.Format("activitydiy: 开始解压, rankid={0},zip={1}", iRankId, sZipPath);
                    Logging.Impl.Info(sLogMsg);

                    // Success and failure come back through the UnCompressImpl events, which
                    // continue the chain.
                    _uncompressImpl.UnCompress(sZipPath, sResourceDir);
                }
                else
                {
                    // A zip whose MD5 differs is fetched again, subject to the download limit.
                    DownloadZipResource();
                    String sLogMsg = string.Format("activitydiy: md5值不一样,不能解压, rankid={0},zip={1},fileMd5={2},serverMd5={3}",
                        iRankId, sZipPath, sFileMd5, sHashKey);
                    Logging.Impl.Info(sLogMsg);
                }
            }
            catch (Exception ee)
            {
                // Any error while hashing or starting the unpack, such as a missing zip, also
                // leads to a new download.
                DownloadZipResource();
                String sLogMsg = string.Format("Exception rankid={0}, zip={1},err={2}", iRankId, sZipPath, ee.ToString());
                Logging.Impl.Info(sLogMsg);
            }
        }

        /// <summary>
        /// Returns false for a null or empty path and on any exception, instead of throwing.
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
             
            }catch ( Exception )
            {
            }

            return false;
        }

        /// <summary>
        /// Reads H5Res.xml into a fresh RankingViewH5ResourceData that starts from the class
        /// defaults. It passes the result to actSucceed only after checking that the background and
        /// normal close-button images exist. If one is missing, the unpacked folder is deleted and
        /// the zip is unpacked again, which uses up one unpack attempt. Any exception, such as a
        /// non-numeric value or a child element without a val attribute, is swallowed: the callback
        /// is not invoked and nothing further is logged.
        /// </summary>
        private void ParseXmlToResource(string resourceDir)
        {
            try
            {
                if (!IsXmlFileExist(sXmlPath))
                {
                    String sLogMsg = string.Format("activitydiy:文件不存在,没法解析,rankid={0},xml={1}", iRankId, sXmlPath);
                    Logging.Impl.Info(sLogMsg);
                    return;
                }

                RankingViewH5ResourceData tData = new RankingViewH5ResourceData();

                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(sXmlPath);
                XmlElement rootEle = doc.DocumentElement;

                // Positions are collected in locals and turned into margins only after the checks
                // pass, while sizes and image paths go straight into tData.
                int nCloseBtnPosRightX = RankingViewH5ResourceData.nDefaultCloseBtnRightX;
                int nCloseBtnPosY = RankingViewH5ResourceData.nDefaultCloseBtnY;
                int nH5PosX = RankingViewH5ResourceData.nDefaultH5OffsetX;
                int nH5PosY = RankingViewH5ResourceData.nDefaultH5OffsetY;
                int nDragPosX = RankingViewH5ResourceData.nDefaultDragOffsetX;
                int nDragPosY = RankingViewH5ResourceData.nDefaultDragOffsetY;
                
                // These flags are set only when an image path came from the XML, so the checks
                // below skip the built-in pack URIs.
                bool isBkPic = false;
                bool isCloseBtn = false;
                // Each child element carries its value in a val attribute. Unknown element names
                // are ignored, and when a name repeats, the last accepted value wins.
                foreach (XmlNode xn in rootEle.ChildNodes)
                {
                    if (xn.Name == "WinWidth")
                    {
                        // Sizes and the H5 and drag offsets accept only values above zero; zero or
                        // a negative value keeps the default.
                        int iWidth = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iWidth > 0)
                        {
                            tData.WinWidth = iWidth;
                        }
                    }
                    else if (xn.Name == "WinHeight")
                    {
                        int iHeight = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iHeight > 0)
                        {
                            tData.WinHeight = iHeight;
                        }
                    }
                    else if (xn.Name == "BkPic")
                    {
                        string sBkPic = xn.Attributes["val"].Value.ToString();
                        if (sBkPic.Length > 0)
                        {
                            // Image names are relative to the unpacked folder; for example, bk.png
                            // becomes TEMP\hash\bk.png.
                            tData.BkPic = resourceDir + @"\" + sBkPic;
                            isBkPic = true;
                        }

                    }
                    else if (xn.Name == "H5Width")
                    {
                        int iWidth = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iWidth > 0)
                        {
                            tData.H5Width = iWidth;
                        }
                    }
                    else if (xn.Name == "H5Height")
                    {
                        int iHeight = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iHeight > 0)
                        {
                            tData.H5Height = iHeight;
                        }
                    }
                    else if (xn.Name == "H5PosX")
                    {
                        int iPosX = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iPosX > 0)
                        {
                            nH5PosX = iPosX;
                        }
                    }
                    else if (xn.Name == "H5PosY")
                    {
                        int iPosY = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iPosY > 0)
                        {
                            nH5PosY = iPosY;
                        }
                    }

                    //---------------------------拖拽按钮配置------------------------------------
                    else if (xn.Name == "DragWidth")
                    {
                        int iWidth = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iWidth > 0)
                        {
                            tData.DragWidth = iWidth;
                        }
                    }
                    else if (xn.Name == "DragHeight")
                    {
                        int iHeight = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iHeight > 0)
                        {
                            tData.DragHeight = iHeight;
                        }
                    }
                    else if (xn.Name == "DragPosX")
                    {
                        int iPosX = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iPosX > 0)
                        {
                            nDragPosX = iPosX;
                        }
                    }
                    else if (xn.Name == "DragPosY")
                    {
                        int iPosY = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iPosY > 0)
                        {
                            nDragPosY = iPosY;
                        }
                    }

                    //--------------------------关闭按钮配置参数-----------------------
                    else if (xn.Name == "CloseBtnPosRightX")
                    {
                        int iRightX = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        // Unlike the other numbers, the close-button offsets also accept zero,
                        // which equals their default.
                        if (iRightX >= 0)
                        {
                            nCloseBtnPosRightX = iRightX;
                        }
                    }
                    else if (xn.Name == "CloseBtnPosY")
                    {
                        int iPosY = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iPosY >= 0)
                        {
                            nCloseBtnPosY = iPosY;
                        }
                    }
                    else if (xn.Name == "CloseBtnSize")
                    {
                        int iSize = System.Convert.ToInt32(xn.Attributes["val"].Value.ToString());
                        if (iSize > 0)
                        {
                            tData.closeBtnSize = iSize;
                        }
                    }
                    else if (xn.Name == "CloseBtnNormal")
                    {
                        string sCloseBtnNormal = xn.Attributes["val"].Value.ToString();
                        if (sCloseBtnNormal.Length > 0)
                        {
                            tData.closeBtnNormal = resourceDir + @"\" + sCloseBtnNormal;
                            isCloseBtn = true;
                        }
                    }
                    else if (xn.Name == "CloseBtnHover")
                    {
                        string sCloseBtnHover = xn.Attributes["val"].Value.ToString();
                        if (sCloseBtnHover.Length > 0)
                        {
                            tData.closeBtnHover = resourceDir + @"\" + sCloseBtnHover;
                        }
                    }
                    else if (xn.Name == "CloseBtnClick")
                    {
                        string sCloseBtnClick = xn.Attributes["val"].Value.ToString();
                        if (sCloseBtnClick.Length > 0)
                        {
                            tData.closeBtnClick = resourceDir + @"\" + sCloseBtnClick;
                        }
                    }
                }

                //--------------------------------随机验证文件是否存在--------------------------------
                if (isBkPic && tData.BkPic.Length > 0 && !File.Exists(tData.BkPic))
                {
                    String sLogMsg = string.Format("activitydiy:解析成功,随机验证anchorBkPic失败,重新解压,rankid={0},xml={1}", iRankId, sXmlPath);
                    Logging.Impl.Info(sLogMsg);
                    if (Directory.Exists(sResourceDir))
                    {
                        // Deleting the folder makes the next unpack start from an empty directory.
                        // If no unpack attempts remain, UnCompressZipFile returns and the chain
                        // stops with no callback.
                        Directory.Delete(sResourceDir, true);
                    }

                    UnCompressZipFile();
                    return;
                }

                if (isCloseBtn && tData.closeBtnNormal.Length > 0 && !File.Exists(tData.closeBtnNormal))
                {
                    String sLogMsg = string.Format("activitydiy:解析成功,随机验证closeBtnNormal失败,重新解压,rankid={0},xml={1}", iRankId, sXmlPath);
                    Logging.Impl.Info(sLogMsg);
                    if (Directory.Exists(sResourceDir))
                    {
                        Directory.Delete(sResourceDir, true);
                    }

                    UnCompressZipFile();
                    return;
                }

                // For example, H5PosX 20 and H5PosY 30 give a margin of (20,30,0,0).
                // CloseBtnPosRightX 8 and CloseBtnPosY 4 give (0,4,8,0), which places the button
                // from the right and top edges.
                tData.H5Margin = new Thickness(nH5PosX, nH5PosY, 0, 0);
                tData.CloseBtnMargin = new Thickness(0, nCloseBtnPosY, nCloseBtnPosRightX, 0);
                tData.DragMargin = new Thickness(nDragPosX, nDragPosY, 0, 0);
                {
                    String sLogMsg = string.Format("activitydiy:解析成功,随机验证图片通过,rankid={0},xml={1}", iRankId, sXmlPath);
                    Logging.Impl.Info(sLogMsg);
                    // The callback receives the newly built object, not an update to one it
                    // already holds.
                    actSucceed?.Invoke(tData);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The counter grows before the check, so with a max of 3, calls 1 to 4 download and later
        /// calls only log. A URL of two characters or fewer never starts a download.
        /// </summary>
        private void DownloadZipResource()
        {
            iDownloadTryCount++;
            String sLogMsg = string.Format("activitydiy: Enter DownloadH5Config DownloadZipResource trycount={0},rankId={1}, url={2}", iDownloadTryCount,iRankId, sDonwloadUrl);
            Logging.Impl.Info(sLogMsg);
            if (sDonwloadUrl.Length > 2 && iDownloadTryCount <= iDownloadTryMaxCount + 1)
            {
                // The zip is written to sZipPath, the same file that is later hashed and unpacked.
                _downLoadImpl.Download(sDonwloadUrl, sZipPath);
            }
        }

        private void DownLoadImpl_EventFailure(object sender, EventArgs e)
        {
            try
            {

                // Counts 1 to 3 retry, so one initial download plus three retries are made. After
                // the fourth failure the count is 4 and the chain ends.
                if (iDownloadTryCount <= iDownloadTryMaxCount)
                {
                    DownloadZipResource();
                }

                String sLogMsg = string.Format("activitydiy rankid={0} TryCout={1} ,url={2}", iRankId, iDownloadTryCount, sDonwloadUrl);
                Logging.Impl.Info(sLogMsg);

            }
            catch (Exception)
            {

            }
        }

        private void UncompressImpl_EventFailure(object sender, EventArgs e)
        {
            try
            {
                // Retries the unpack while the zip is present and attempts remain. Otherwise the
                // unpack counter is cleared, so a freshly downloaded zip gets its own three
                // attempts.
                if (File.Exists(sZipPath) && iUncompressTryCount < iUncompressMaxCount)
                {
                    UnCompressZipFile();

                    String sLogMsg = string.Format("activitydiy 解压失败,重新解压 rankid={0}, TryCout={1}, zip={2} ", iRankId, iUncompressTryCount, sZipPath);
                    Logging.Impl.Info(sLogMsg);
                }
                else
                {
                    iUncompressTryCount = 0;
                    DownloadZipResource();

                    String sLogMsg = string.Format("activitydiy 文件不存在或者超过失败次数,重新下载 rankid={0}, downlodTryCout={1}, zip={2}, url={3}",
                        iRankId, iDownloadTryCount, sZipPath, sDonwloadUrl);
                    Logging.Impl.Info(sLogMsg);
                }               

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The hash both names the cache folder and zip and serves as the expected MD5. randId only
        /// labels logs. For example, hash ABC with TEMP C:\Tmp gives C:\Tmp\ABC.zip, C:\Tmp\ABC and
        /// C:\Tmp\ABC\H5Res.xml.
        /// </summary>
        public void StartDownload(int randId, String url, String hash)
        {
            try
            {
                iRankId = randId;

                String sLogMsg = string.Format("activitydiy Enter StartDownload: randId={0},hash={1},url={2}", randId, hash, url);
                Logging.Impl.Info(sLogMsg);

                sResourceDir = sTempPath + hash;
                sZipPath = sResourceDir + ".zip";
                sHashKey = hash;
                sXmlPath = sResourceDir + @"\H5Res.xml";
                sDonwloadUrl = url;


                // Both counters start over on each call, so the limits apply per run rather than
                // per instance.
                iUncompressTryCount = 0;
                iDownloadTryCount = 0;

                // A cached zip and XML skip both the network and the MD5 check. A cached zip alone
                // is MD5-checked before it is unpacked.
                if (File.Exists(sZipPath))
                {
                    if (File.Exists(sXmlPath))
                    {
                        String sLogMsg1 = string.Format("activitydiy: zip和xml都存在,直接解析使用 rankid={0},zip={1},xml={2}", randId, sZipPath, sXmlPath);
                        Logging.Impl.Info(sLogMsg1);

                        ParseXmlToResource(sResourceDir);
                    }
                    else
                    {
                        String sLogMsg1 = string.Format("activitydiy: zip存在,xml不存在,去解压, rankid={0},zip={1},xml={2}", randId, sZipPath, sXmlPath);
                        Logging.Impl.Info(sLogMsg1);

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
