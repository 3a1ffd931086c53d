using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Windows;
using System.Xml;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.RankingView.ViewModel;

namespace Zenterix.WatchFrame.RankingView
{
    /// <summary>
    /// 下载活动资源包(%TEMP%\hash.zip)，校验md5(=hash)，解压到%TEMP%\hash，解析其中的xml，结果交给actSucceed
    /// </summary>
    abstract class DownloadResourceConfig
    {
        private const int nMaxTryCount = 3;

        protected int iRankId = 0;
        private string sResourceDir = "";
        private string sZipPath = "";
        private string sXmlPath = "";
        private string sHashKey = "";
        private string sDownloadUrl = "";
        private int iDownloadTryCount = 0;
        private int iUncompressTryCount = 0;

        public Action<object> actSucceed = null;

        protected abstract string XmlName(int rankId);

        protected abstract object ParseXml(XmlDocument xmlDoc, string resourceDir);

        public void StartDownload(int rankId, string url, string hash)
        {
            try
            {
                iRankId = rankId;
                sResourceDir = Path.Combine(Path.GetTempPath(), hash);
                sZipPath = sResourceDir + ".zip";
                sXmlPath = Path.Combine(sResourceDir, XmlName(rankId));
                sHashKey = hash;
                sDownloadUrl = url;
                iDownloadTryCount = 0;
                iUncompressTryCount = 0;

                if (!File.Exists(sZipPath))
                    DownloadZipResource();
                else if (!File.Exists(sXmlPath))
                    UnCompressZipFile();
                else
                    ParseXmlToResource();
            }
            catch (Exception)
            {
            }
        }

        private void DownloadZipResource()
        {
            if (++iDownloadTryCount > nMaxTryCount || string.IsNullOrEmpty(sDownloadUrl))
                return;

            WebClient client = new WebClient();
            client.DownloadFileCompleted += (s, e) =>
            {
                client.Dispose();
                if (e.Error == null && !e.Cancelled)
                    UnCompressZipFile();
                else
                    DownloadZipResource();
            };
            client.DownloadFileAsync(new Uri(sDownloadUrl), sZipPath);
        }

        private void UnCompressZipFile()
        {
            if (++iUncompressTryCount > nMaxTryCount)
                return;
            try
            {
                string md5 = GetFileMd5(sZipPath);
                if (!string.Equals(md5, sHashKey, StringComparison.OrdinalIgnoreCase))
                {
                    TafLog log = new TafLog(string.Format("activitydiy: md5不一致,重新下载 rankid={0},fileMd5={1},serverMd5={2}", iRankId, md5, sHashKey));
                    CommImpl.Impl.PostMessage(log);
                    DownloadZipResource();
                    return;
                }
                ZipFile.ExtractToDirectory(sZipPath, sResourceDir, true);
                ParseXmlToResource();
            }
            catch (Exception)
            {
                DownloadZipResource();
            }
        }

        private void ParseXmlToResource()
        {
            try
            {
                if (!File.Exists(sXmlPath))
                {
                    TafLog log = new TafLog(string.Format("activitydiy:文件不存在,没法解析,rankid={0},xml={1}", iRankId, sXmlPath));
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(sXmlPath);
                actSucceed?.Invoke(ParseXml(xmlDoc, sResourceDir));
            }
            catch (Exception)
            {
            }
        }

        public static string GetFileMd5(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
            }
        }
    }

    /// <summary>
    /// 排行榜窗口的皮肤(rankid.xml)：每个节点的val填同名属性，图片为资源目录下的文件
    /// </summary>
    class DownloadDIYConfig : DownloadResourceConfig
    {
        protected override string XmlName(int rankId)
        {
            return string.Format("{0}.xml", rankId);
        }

        protected override object ParseXml(XmlDocument xmlDoc, string resourceDir)
        {
            RankingViewDIYResourceData data = new RankingViewDIYResourceData();
            foreach (XmlNode childNode in xmlDoc.DocumentElement.ChildNodes)
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(data)[childNode.Name];
                string sVal = childNode.Attributes?["val"]?.Value;
                if (prop == null || string.IsNullOrEmpty(sVal))
                    continue;

                if (prop.PropertyType == typeof(int))
                    prop.SetValue(data, Convert.ToInt32(sVal));
                else if (childNode.Name.Contains("Pic") || childNode.Name.StartsWith("closeBtn"))
                    prop.SetValue(data, resourceDir + "\\" + sVal);
                else
                    prop.SetValue(data, sVal);
            }
            return data;
        }
    }

    /// <summary>
    /// H5活动页的窗口配置(H5Res.xml)
    /// </summary>
    class DownloadH5Config : DownloadResourceConfig
    {
        protected override string XmlName(int rankId)
        {
            return "H5Res.xml";
        }

        protected override object ParseXml(XmlDocument xmlDoc, string resourceDir)
        {
            RankingViewH5ResourceData data = new RankingViewH5ResourceData();
            int nH5PosX = RankingViewH5ResourceData.nDefaultH5OffsetX, nH5PosY = RankingViewH5ResourceData.nDefaultH5OffsetY;
            int nDragPosX = RankingViewH5ResourceData.nDefaultDragOffsetX, nDragPosY = RankingViewH5ResourceData.nDefaultDragOffsetY;
            int nCloseBtnPosRightX = RankingViewH5ResourceData.nDefaultCloseBtnRightX, nCloseBtnPosY = RankingViewH5ResourceData.nDefaultCloseBtnY;
            foreach (XmlNode xn in xmlDoc.DocumentElement.ChildNodes)
            {
                string sVal = xn.Attributes?["val"]?.Value;
                if (string.IsNullOrEmpty(sVal))
                    continue;

                switch (xn.Name)
                {
                    case "WinWidth": data.WinWidth = Convert.ToInt32(sVal); break;
                    case "WinHeight": data.WinHeight = Convert.ToInt32(sVal); break;
                    case "BkPic": data.BkPic = resourceDir + "\\" + sVal; break;
                    case "H5Width": data.H5Width = Convert.ToInt32(sVal); break;
                    case "H5Height": data.H5Height = Convert.ToInt32(sVal); break;
                    case "H5PosX": nH5PosX = Convert.ToInt32(sVal); break;
                    case "H5PosY": nH5PosY = Convert.ToInt32(sVal); break;
                    case "DragWidth": data.DragWidth = Convert.ToInt32(sVal); break;
                    case "DragHeight": data.DragHeight = Convert.ToInt32(sVal); break;
                    case "DragPosX": nDragPosX = Convert.ToInt32(sVal); break;
                    case "DragPosY": nDragPosY = Convert.ToInt32(sVal); break;
                    case "CloseBtnPosRightX": nCloseBtnPosRightX = Convert.ToInt32(sVal); break;
                    case "CloseBtnPosY": nCloseBtnPosY = Convert.ToInt32(sVal); break;
                    case "CloseBtnSize": data.closeBtnSize = Convert.ToInt32(sVal); break;
                    case "CloseBtnNormal": data.closeBtnNormal = resourceDir + "\\" + sVal; break;
                    case "CloseBtnHover": data.closeBtnHover = resourceDir + "\\" + sVal; break;
                    case "CloseBtnClick": data.closeBtnClick = resourceDir + "\\" + sVal; break;
                }
            }
            data.H5Margin = new Thickness(nH5PosX, nH5PosY, 0, 0);
            data.CloseBtnMargin = new Thickness(0, nCloseBtnPosY, nCloseBtnPosRightX, 0);
            data.DragMargin = new Thickness(nDragPosX, nDragPosY, 0, 0);
            return data;
        }
    }
}
