/*
 * Fetches a zipped resource package for one ranking, checks its MD5, unpacks it under the TEMP
 * folder and turns its XML into a RankingViewDIYResourceData for actSucceed. StartDownload sets
 * the paths, resets both retry counters and enters the chain at the first missing stage: parse if
 * both zip and XML exist, unpack if only the zip exists, otherwise download. DownLoadImpl and
 * UnCompressImpl report through events whose handlers move to the next stage or retry, all sharing
 * the path and counter fields. Exceptions are caught and dropped, so the only visible result is
 * whether actSucceed gets called.
 */
using Zenterix.RoomExtra.DIYActivity.Tool;
using Zenterix.RoomExtra.DIYActivity.ViewModel;
using BelvaTra.Log;
using System;
using System.IO;
using System.Xml;

namespace Zenterix.RoomExtra.DIYActivity
{
    /// <summary>
    /// 下载解析页面资源(实现下载,解压,MD5,解析环节)
    /// </summary>
    class DownloadDIYConfig
    {
        /// <summary>
        /// The path and URL fields start as a single space and are filled by StartDownload.
        /// sTempPath alone is set in the constructor.
        /// </summary>
        private string sTempPath = " ";             //文件临时路径
        private string sZipPath = " ";              //zip的路径
        private string sResourceDir = " ";          //解压至的目录
        /// <summary>
        /// Compared with the zip's MD5 regardless of letter case. It also names the cache folder
        /// and the zip, so each distinct hash gets its own copies.
        /// </summary>
        private string sHashKey = " ";              //文件的key,按照这个值检验md5值是否一致 
        private string sXmlPath = " ";              //xml文件路径
        private string sDonwloadUrl = " ";          //下载的url
        /// <summary>
        /// Together with iUncompressTryCount, this allows four unpack attempts of one zip: the
        /// counter is raised before each attempt, and retries continue while it is at most 3.
        /// </summary>
        private int iUncompressMaxCount = 3;        //解压时候最大次数
        private int iUncompressTryCount = 0;        //解压时的尝试
        /// <summary>
        /// Raised on every DownloadZipResource call and reset only by StartDownload, so it limits
        /// downloads across every retry path of one run.
        /// </summary>
        private int iDownloadTryCount = 0;          //下载时候的尝试次数
        private int iDownloadTryMaxCount = 3;       //下载最大能尝试的次数
        private int iRankId = 0;                    //传下来的随机数

        private DownLoadImpl _downLoadImpl;
        private UnCompressImpl _uncompressImpl;
        /// <summary>
        /// Receives the parsed RankingViewDIYResourceData once all checks pass. It is called either
        /// from the unpack success handler or directly from StartDownload when cached files are
        /// used.
        /// </summary>
        public Action<object> actSucceed = null;

        /// <summary>
        /// 构造
        /// </summary>
        public DownloadDIYConfig()
        {
            // Handlers are attached once here, so repeated StartDownload calls on one instance
            // reuse the same downloader and unpacker.
            _downLoadImpl = new DownLoadImpl();
            _downLoadImpl.EventSucceed += DownLoadImpl_EventSucceed;
            _downLoadImpl.EventFailure += DownLoadImpl_EventFailure;

            _uncompressImpl = new UnCompressImpl();
            _uncompressImpl.EventSucceed += UncompressImpl_EventSucceed;
            _uncompressImpl.EventFailure += UncompressImpl_EventFailure;

            // If TEMP is unset, DirectoryInfo throws and construction fails, since there is no
            // catch here. The trailing backslash lets StartDownload append the hash directly.
            DirectoryInfo dirInfo = new DirectoryInfo(Environment.GetEnvironmentVariable("TEMP"));
            sTempPath = dirInfo.FullName + "\\";
        }

        //下载成功
        private void DownLoadImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                // A finished download goes straight to the MD5 check and unpack step.
                this.UnCompressZipFile();
            }
            catch ( System.Exception )
            {
            }
        }

        /// <summary>
        /// 解压成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncompressImpl_EventSucceed(object sender, EventArgs e)
        {
            try
            {
                var info = $"activitydiy: 下载成功,开始解压 rankId={iRankId}";
                Logging.Impl.Info(info);

                // Always given sResourceDir, the folder the zip was unpacked into. Image names in
                // the XML are resolved against it.
                ParseXmlToResource(sResourceDir);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        private void UnCompressZipFile()
        {
            // Counted before the MD5 check, so mismatches and exceptions also use up unpack
            // attempts, and the count carries over a re-download.
            iUncompressTryCount++;
            try
            {
                // Reading a missing or locked zip throws. The catch below then downloads again,
                // within the download counter's limit.
                var zipFileMD5 = UnCompressImpl.GetFileMd5(sZipPath);
                // ToUpper on both sides makes the hex comparison case-insensitive, so "ab12" and
                // "AB12" match. On a mismatch the zip is fetched again instead of unpacked.
                if (zipFileMD5.ToUpper() == sHashKey.ToUpper())
                {
                    var info = $"activitydiy: 开始解压, rankid={iRankId},zip={sZipPath}";
                    Logging.Impl.Info(info);

                    // The outcome is reported through UncompressImpl_EventSucceed or
                    // UncompressImpl_EventFailure.
                    _uncompressImpl.UnCompress(sZipPath, sResourceDir);
                }
                else
                {
                    //md5不一致,重新下载
                    DownloadZipResource();

                    var sInfo = $"activitydiy: md5值不一样,不能解压, rankid={iRankId},zip={sZipPath},fileMd5={zipFileMD5},serverMd5={sHashKey}";
                    Logging.Impl.Info(sInfo);
                }
            }
            catch (Exception e)
            {
                //重新下载
                DownloadZipResource();
                var sInfo = $"Exception rankid={iRankId}, zip={sZipPath},err={e.ToString()}";
                Logging.Impl.Info(sInfo);
            }
        }

        /// <summary>
        /// 检测文件是否存在
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        private bool IsXmlFileExist(string xmlPath)
        {
            // A null or empty path counts as absent, and any exception also yields false.
            try
            {
                //xml的路径为空,则认为不存在
                if (null == xmlPath || 0 == xmlPath.Length)
                {
                    return false;
                }

                return File.Exists(xmlPath);
            }
            catch (Exception)
            { }

            return false;
        }

        /// <summary>
        /// 解析配置
        /// </summary>
        /// <param name="resourceDir"></param>
        private void ParseXmlToResource(string resourceDir)
        {
            try
            {
                //如果解压的xml没有,则无法解析
                if (!IsXmlFileExist(sXmlPath))
                {
                    var info = $"activitydiy:文件不存在,没法解析,rankid={iRankId},xml={sXmlPath}";
                    Logging.Impl.Info(info);
                    return;
                }

                // Fields whose node is absent, or whose string value is empty, keep the defaults
                // of RankingViewDIYResourceData.
                var rankingResourceData = new RankingViewDIYResourceData();

                //解析Xml
                XmlDocument xmlDoc = new XmlDocument();
                // Load throws on a malformed file, which ends the parse in the outer catch with no
                // callback.
                xmlDoc.Load(sXmlPath);

                // Only direct children of the root element are read, matched by exact,
                // case-sensitive name. Unknown names are skipped, and a repeated name overwrites
                // the earlier value.
                foreach (XmlNode childNode in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (childNode.Name == "nickColor")
                    {
                        //昵称颜色
                        string sNickColor = childNode.Attributes["val"].Value.ToString();
                        // A node without a val attribute makes Attributes["val"] null and throws,
                        // which ends the whole parse without calling actSucceed.
                        if (sNickColor.Length > 0)
                        {
                            rankingResourceData.nickColor = sNickColor;
                        }
                    }
                    else if (childNode.Name == "unitNameColor")
                    {
                        //职业颜色
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.unitNameColor = sVal;
                        }
                    }
                    else if (childNode.Name == "unitNumColor")
                    {
                        //数量颜色
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.unitNumColor = sVal;
                        }
                    }
                    else if (childNode.Name == "coreName")
                    {
                        //核心成员名称
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.coreName = sVal;
                        }
                    }
                    else if (childNode.Name == "rankHeaderColor")
                    {
                        //名次列表头部颜色
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankHeaderColor = sVal;
                        }
                    }
                    else if (childNode.Name == "rankNumColor")
                    {
                        //名次颜色
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankNumColor = sVal;
                        }
                    }
                    else if (childNode.Name == "rankNickColor")
                    {
                        //名次昵称颜色
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankNickColor = sVal;
                        }
                    }
                    else if (childNode.Name == "rankValColor")
                    {
                        //名次数值颜色
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankValColor = sVal;
                        }
                    }
                    else if (childNode.Name == "bkPic")
                    {
                        //背景图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            // Image names become paths inside the unpacked folder. For example,
                            // val "bk.png" with resourceDir C:\Temp\abc gives C:\Temp\abc\bk.png.
                            rankingResourceData.bkPic = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "headerHeight")
                    {
                        //头部高度
                        int iVal = System.Convert.ToInt32(childNode.Attributes["val"].Value.ToString());
                        // Numeric values go to Convert.ToInt32 with no empty check. An empty or
                        // non-numeric val throws FormatException and aborts the parse.
                        rankingResourceData.headerHeight = iVal;
                    }
                    else if (childNode.Name == "shaderBegPosY")
                    {
                        //背景阴影层Y坐标
                        int iVal = System.Convert.ToInt32(childNode.Attributes["val"].Value.ToString());
                        rankingResourceData.shaderBegPosY = iVal;
                    }
                    else if (childNode.Name == "shaderPic")
                    {
                        //背景阴影层图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.shaderPic = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "anchorBkPic")
                    {
                        //主播背景图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.anchorBkPic = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "anchorBegPosY")
                    {
                        //主播信息显示区域起始Y坐标
                        int iVal = System.Convert.ToInt32(childNode.Attributes["val"].Value.ToString());
                        rankingResourceData.anchorBegPosY = iVal;
                    }
                    else if (childNode.Name == "rankBkPic")
                    {
                        //名次列表数据背景图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankBkPic = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "rankBegPosY")
                    {
                        //名次列表数据背景的起始Y坐标
                        int iVal = System.Convert.ToInt32(childNode.Attributes["val"].Value.ToString());
                        rankingResourceData.rankBegPosY = iVal;
                    }
                    else if (childNode.Name == "rankBkEmptyPic")
                    {
                        //名次列表数据空的背景图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankBkEmptyPic = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "rankNumPic1")
                    {
                        //名次列表第一名的名次图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankNumPic1 = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "rankNumPic2")
                    {
                        //名次列表第二名的名次图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankNumPic2 = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "rankNumPic3")
                    {
                        //名次列表第三名的名次图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankNumPic3 = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "rankNumPic4")
                    {
                        //名次列表第四名及以后的名次图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.rankNumPic4 = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "bottomBkPic")
                    {
                        //名次列表数据的底部背景图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.bottomBkPic = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "anchorDefaultPicBig")
                    {
                        //主播大默认图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.anchorDefaultPicBig = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "anchorDefaultPicSmall")
                    {
                        //主播小默认图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.anchorDefaultPicSmall = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "closeBtnNormal")
                    {
                        //窗口关闭按钮正常状态图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.closeBtnNormal = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "closeBtnHover")
                    {
                        //窗口关闭按钮悬浮状态图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.closeBtnHover = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "closeBtnClick")
                    {
                        //窗口关闭按钮点击状态图片
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.closeBtnClick = resourceDir + "\\" + sVal;
                        }
                    }
                    else if (childNode.Name == "scrollbarColor")
                    {
                        //滚动条颜色
                        string sVal = childNode.Attributes["val"].Value.ToString();
                        if (sVal.Length > 0)
                        {
                            rankingResourceData.scrollbarColor = sVal;
                        }
                    }
                    else if (childNode.Name == "boderWidth")
                    {
                        //边框线宽度
                        int iVal = System.Convert.ToInt32(childNode.Attributes["val"].Value.ToString());
                        rankingResourceData.boderWidth = iVal;
                    }

                }

                //随机验证文件一个关键的图片存在性
                if (rankingResourceData.anchorBkPic.Length > 0 && !File.Exists(rankingResourceData.anchorBkPic))
                {
                    // A configured but missing anchor background is treated as an incomplete
                    // unpack. The folder is wiped and unpacked again while attempts remain, and
                    // this call returns without reporting.
                    var sInfo = $"activitydiy:解析成功,随机验证anchorBkPic失败,重新解压,rankid={iRankId},xml={sXmlPath}";
                    Logging.Impl.Info(sInfo);

                    //图片不存在,可能上次解压失败,删掉目录重新解压一下
                    if (Directory.Exists(sResourceDir))
                    {
                        // The recursive delete clears partial output so the next unpack starts
                        // from an empty folder.
                        Directory.Delete(sResourceDir, true);
                    }

                    // Same limit as the unpack failure handler. Once it is passed, the run stops
                    // here with no callback and no further download.
                    if (iUncompressTryCount <= iUncompressMaxCount)
                    {
                        UnCompressZipFile();
                    }
                    return;
                }

                //随机验证文件一个关键的图片存在性
                if (rankingResourceData.closeBtnNormal.Length > 0 && !File.Exists(rankingResourceData.closeBtnNormal))
                {
                    // Same check for the normal close-button image. Only these two images are
                    // tested; other listed files may still be missing.
                    var sInfo = $"activitydiy:解析成功,随机验证closeBtnNormal失败,重新解压,rankid={iRankId},xml={sXmlPath}";
                    Logging.Impl.Info(sInfo);

                    //图片不存在,可能上次解压失败,删掉目录重新解压一下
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

                {
                    var sInfo = $"activitydiy:解析成功,随机验证图片通过,rankid={iRankId},xml={sXmlPath}";
                    Logging.Impl.Info(sInfo);
                }

                // Reached only when the XML loaded, every recognised node parsed, and both checked
                // images exist or were not configured.
                actSucceed?.Invoke(rankingResourceData);
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// 下载文件
        /// </summary>
        private void DownloadZipResource()
        {
            // Counted before the guard, so calls past the limit still raise the count and log.
            iDownloadTryCount++;
            var info = $"activitydiy: Enter DownloadDIYConfig DownloadZipResource trycount={iDownloadTryCount},rankId={iRankId}, url={sDonwloadUrl}";
            Logging.Impl.Info(info);

            //使用下载内核下载
            if (2 < sDonwloadUrl.Length && iDownloadTryCount <= iDownloadTryMaxCount + 1)
            {
                // The guard needs a URL longer than two characters, which excludes the
                // single-space initial value. It allows at most four calls per run: counts 1 to 4,
                // since the limit is 3 plus 1.
                _downLoadImpl.Download(sDonwloadUrl, sZipPath);
            }
        }

        /// <summary>
        /// 下载失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLoadImpl_EventFailure(object sender, EventArgs e)
        {
            try
            {
                //下载失败,重新下载
                if (iDownloadTryCount <= iDownloadTryMaxCount)
                {
                    // Trace with a maximum of 3: the first download is count 1, and failures at
                    // counts 1, 2 and 3 each retry, giving counts 2, 3 and 4. A failure at count 4
                    // stops, so four attempts in total.
                    DownloadZipResource();
                }

                var sInfo = $"activitydiy rankid={iRankId} TryCout={iDownloadTryCount} ,url={sDonwloadUrl}";
                Logging.Impl.Info(sInfo);

            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// 解压失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncompressImpl_EventFailure(object sender, EventArgs e)
        {
            // While the zip exists and attempts remain, the same zip is unpacked again. Otherwise
            // the unpack counter is reset, so a fresh download gets four new unpack attempts, and
            // a new download is requested.
            try
            {
                //解压可能失败,但是文件存在,解压几次
                if (File.Exists(sZipPath) && iUncompressTryCount <= iUncompressMaxCount)
                {
                    //重新解压
                    UnCompressZipFile();

                    var sInfo = $"activitydiy 解压失败,重新解压 rankid={iRankId}, TryCout={iUncompressTryCount}, zip={sZipPath} ";
                    Logging.Impl.Info(sInfo);
                }
                else
                {
                    //重新下载
                    iUncompressTryCount = 0; //重试次数置0
                    // Still limited by the download counter, which is not reset here, so the total
                    // number of downloads stays bounded.
                    DownloadZipResource();
                    var sInfo = $"activitydiy 文件不存在或者超过失败次数,重新下载 rankid={iRankId}, downlodTryCout={iDownloadTryCount}, zip={sZipPath}, url={sDonwloadUrl}";
                    Logging.Impl.Info(sInfo);
                }
            }
            catch ( Exception )
            { 
            }
        }

        /// <summary>
        /// 开始下载挂件文件
        /// </summary>
        /// <param name="url">下载URL</param>
        /// <param name="hash">hash用于文件校验</param>
        public void StartDownload(int randId, string url, string hash)
        {
            try
            {
                // Every field set below is shared with the event handlers for this run.
                iRankId = randId;
                var info = $"activitydiy Enter StartDownload: randId={randId},hash={hash},url={url}";
                Logging.Impl.Info(info);

                // Example: TEMP at C:\Temp, hash abc and randId 7 give folder C:\Temp\abc, zip
                // C:\Temp\abc.zip and XML C:\Temp\abc\7.xml.
                sResourceDir = sTempPath + hash;
                sZipPath = sResourceDir + ".zip";
                sHashKey = hash;
                sXmlPath = sResourceDir + "\\" + string.Format("{0}", randId) + ".xml";
                sDonwloadUrl = url;
                // Both counters restart, so each call gets its full retry budget.
                iUncompressTryCount = 0;
                iDownloadTryCount = 0;

                //判断文件是否存在
                if (File.Exists(sZipPath))
                {
                    //zip存在,看看XML存在
                    if (File.Exists(sXmlPath))
                    {
                        // When both files are cached, the zip's MD5 is not checked, and the parse
                        // runs directly on the existing folder.
                        var sInfo = $"activitydiy: zip和xml都存在,直接解析使用 rankid={randId},zip={sZipPath},xml={sXmlPath}";
                        Logging.Impl.Info(sInfo);

                        //直接解析
                        ParseXmlToResource(sResourceDir);
                    }
                    else
                    {
                        // A zip without its XML is checked by MD5 before unpacking and downloaded
                        // again if the hash does not match.
                        var sInfo = $"activitydiy: zip存在,xml不存在,去解压, rankid={randId},zip={sZipPath},xml={sXmlPath}";
                        Logging.Impl.Info(sInfo);

                        //XML文件不存在,解压
                        UnCompressZipFile();
                    }
                }
                else
                {
                    //文件不存在
                    DownloadZipResource();
                }
            }
            catch (Exception)
            { 
            }
        }
    }
}
