/*
 * Keeps the player's update-check state (latest version, last check time, version file list) as a
 * Jce struct and stores it under the roaming AppData folder in
 * ZenterixPc\Setting\PlayerUpdate\Setting.xml. The constructor resolves that path and reads the
 * file. If the file holds a non-empty SettingInfo element, its text is Base64-decoded and passed
 * to ReadFrom. SaveSettingsToFile does the reverse: it calls WriteTo, Base64-encodes the bytes and
 * writes them into a fresh XML document. File and parse errors are swallowed, so a missing or
 * corrupt file leaves the defaults. Static helpers compare dotted version strings and build
 * per-version player folders, and two more Jce structs describe zip downloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Wup.Jce;


//----------------------------------------------------------------------
// 播放器更新设置协议

namespace TormeRio.LocalProtocol
{
    /// <summary>
    /// 更新设置协议数值类
    /// </summary>
    public class PlayerUpdateSetting : JceStruct
    {
        public string sLatestVersion { get; set; } = "";
        //服务器返回的最新版本号-version
        public long lLastCheckUpdateTimeTick{ get; set; }
        //上次检测版本号时间-ms
        public List<VersionFileInfo> vVersionInfo { get; set; } = new List<VersionFileInfo>();

        /// <summary>
        /// Tags 1 to 3 must match WriteTo, and tag 0 is unused. Every field is optional, and the
        /// current property value is passed in as the type sample for each read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sLatestVersion = _is.Read(sLatestVersion, 1, false);
            this.lLastCheckUpdateTimeTick = _is.Read(lLastCheckUpdateTimeTick, 2, false);
            this.vVersionInfo = (List<VersionFileInfo>) _is.Read<List<VersionFileInfo>>(vVersionInfo, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sLatestVersion, 1, false);
            _os.Write(this.lLastCheckUpdateTimeTick, 2);
            _os.Write(this.vVersionInfo, 3);
        }

        /// <summary>
        /// 比较两个字符串格式的版本号 验证正确性
        /// </summary>
        /// <param name="version1">string 版本号 1.2.3.4</param>
        /// <param name="version2">string 版本号 1.2.3.4</param>
        /// <returns>
        /// -1: version1小于version2
        /// 0: version1等于version2
        /// 1: version1大于version2
        /// </returns>
        public static int CompareVersion(string version1, string version2)
        {
            try
            {
                bool isVersion1NullOrEmpty = string.IsNullOrEmpty(version1);
                bool isVersion2NullOrEmpty = string.IsNullOrEmpty(version2);
                // An empty side maps to -1 and a non-empty side to 1. Both empty gives 0, only
                // version1 empty gives -1 - 1 = -2, and only version2 empty gives 1 - (-1) = 2.
                if (isVersion1NullOrEmpty || isVersion2NullOrEmpty)
                {
                    return (isVersion1NullOrEmpty ? -1 : 1) - (isVersion2NullOrEmpty ? -1 : 1);
                }

                string[] parts1 = version1.Split(new char[]
                {
                    '.'
                });
                string[] parts2 = version2.Split(new char[]
                {
                    '.'
                });

                int len = Math.Min(parts1.Length, parts2.Length);

                for (int i = 0; i < len; i++)
                {
                    int segment1;
                    // A segment that is not a valid int parses to 0, so "1.x" compares equal to
                    // "1.0".
                    int.TryParse(parts1[i], out segment1);
                    int segment2;
                    int.TryParse(parts2[i], out segment2);

                    // The first differing segment decides numerically, so "1.10" vs "1.9" compares
                    // 10 with 9 and returns 1.
                    if (segment1 != segment2)
                    {
                        return (segment1 <= segment2) ? -1 : 1;
                    }
                }

                return parts1.Length - parts2.Length;
            }
            catch
            {
            }

            // Reached only when an exception was thrown and swallowed above.
            return 0;
        }

        /// <summary>
        /// 获取指定版本的播放器目录
        /// </summary>
        /// <param name="sVersion">播放器版本号 1.2.3.4</param>
        /// <returns>
        /// 如果版本号为空,则返回 AppData/ZenterixPc/Player/
        /// 否则,返回 AppData/ZenterixPc/Player/版本号 
        /// </returns>
        public static string GetPlayerFolderByVersion(string sVersion)
        {
            try
            {
                // An empty sVersion yields the Player folder itself with a trailing separator. The
                // base is the current user's roaming AppData folder.
                return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                    "ZenterixPc\\Player\\" + sVersion);
            }
            catch
            {
            }
            // Reached only when resolving the AppData folder throws.
            return "";
        }

        /// <summary>
        /// This stays empty if _InitXmlPath throws, which makes SaveSettingsToFile return at once
        /// and IsXmlFileExist report false.
        /// </summary>
        private string sXmlFilePath = "";

        //初始化函数
        public PlayerUpdateSetting()
        {
            Initialize();
        }

        //------------------填充数据--------------------------------------

        //初始化
        void Initialize()
        {
            // The path must be set first, because ReadXmlFile checks the file through it.
            _InitXmlPath();

            //读取本地文件并反序列化
            try
            {
                string sBase64Str = "";
                // When the file is absent or holds no text, or when decoding fails, the properties
                // keep their initializer values.
                if (ReadXmlFile(ref sBase64Str))
                {
                    JceInputStream jsi = new JceInputStream(Convert.FromBase64String(sBase64Str));
                    ReadFrom(jsi);
                }
            }
            catch
            {
            }
        }

        //写入XML 存储信息
        public void SaveSettingsToFile()
        {
            if (sXmlFilePath.Length <= 0)
                return;

            try
            {
                // 序列化 
                JceOutputStream jos = new JceOutputStream();
                WriteTo(jos);

                // Base64 
                string sBase64Str = Convert.ToBase64String(jos.toByteArray());
                if (sBase64Str == null || sBase64Str.Length == 0)
                    return;

                // The old file is deleted before the new document is built, so a failure between
                // here and Save leaves no settings file at all.
                if (IsXmlFileExist())
                {
                    File.Delete(sXmlFilePath);
                }

                XmlDocument oXmlDoc = new XmlDocument();

                XmlDeclaration oXmlDecRoot = oXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                oXmlDoc.AppendChild(oXmlDecRoot);

                XmlElement xel = oXmlDoc.CreateElement("Root");
                oXmlDoc.AppendChild(xel);

                XmlElement xelRealCookie = oXmlDoc.CreateElement("SettingInfo");
                XmlText srcText = oXmlDoc.CreateTextNode(sBase64Str);
                xelRealCookie.AppendChild(srcText);
                xel.AppendChild(xelRealCookie);

                // _InitXmlPath creates only the Setting folder, so the PlayerUpdate subfolder may
                // not exist yet on the first save.
                string sDicPath = Path.GetDirectoryName(sXmlFilePath);
                if (!Directory.Exists(sDicPath))
                {
                    Directory.CreateDirectory(sDicPath);
                }

                oXmlDoc.Save(sXmlFilePath);
            }
            catch
            {
            }
        }

        //初始化XML存储路径
        void _InitXmlPath()
        {
            try
            {
                // %APPDATA%\ZenterixPc\Setting 
                string sXmlPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                    "ZenterixPc\\Setting");
                if (!Directory.Exists(sXmlPath))
                {
                    Directory.CreateDirectory(sXmlPath);
                }
                // The file sits one level below the folder created above, in PlayerUpdate, which
                // SaveSettingsToFile creates when needed.
                sXmlFilePath = sXmlPath + "\\PlayerUpdate\\Setting.xml";
            }
            catch
            {
            }
        }

        //读取单个XML文件
        bool ReadXmlFile(ref string config)
        {
            bool bRet = false;

            try
            {
                config = "";
                // 没有XML文件
                if (!IsXmlFileExist())
                    return false;

                XmlDocument oXml = new XmlDocument();
                oXml.Load(sXmlFilePath);

                // Only direct children of the root are searched, and the first SettingInfo wins. A
                // file without a root element throws here and counts as unreadable.
                XmlNodeList tableNodeList = oXml.DocumentElement.ChildNodes;
                foreach (XmlNode node in tableNodeList)
                {
                    if (node.Name == "SettingInfo")
                    {
                        config = node.InnerText;
                        break;
                    }
                }
            }
            catch
            {
                config = "";
                return false;
            }

            // Returns true only when a SettingInfo element with non-empty text was found.
            bRet = config != null && config.Length > 0;
            return bRet;
        }

        bool IsXmlFileExist()
        {
            try
            {
                if (sXmlFilePath == null || sXmlFilePath.Length == 0) return false;
                return System.IO.File.Exists(sXmlFilePath);
            }
            catch
            {
            }
            return false;
        }

    };

    //----------------------------
    // 压缩包下载项
    public class ZipDownloadItem : JceStruct
    {
        public string sUrl { get; set; } = "";
        // URL 完整地址
        public string sSavePath { get; set; } = "";
        // 保存路径 本地绝对路径
        public string sExtractPath { get; set; } = "";
        // 解压路径 本地绝对路径
        public string sFileMd5 { get; set; } = "";
        // 文件MD5

        public override void ReadFrom(JceInputStream _is)
        {
            // Tags 0 to 3 here must line up with WriteTo.
            this.sUrl = _is.Read(sUrl, 0, false);
            this.sSavePath = _is.Read(sSavePath, 1, false);
            this.sExtractPath = _is.Read(sExtractPath, 2, false);
            this.sFileMd5 = _is.Read(sFileMd5, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sUrl, 0, false);
            _os.Write(this.sSavePath, 1, false);
            _os.Write(this.sExtractPath, 2, false);
            _os.Write(this.sFileMd5, 3, false);
        }
    };

    public class ZipPackageDownloadInfo : JceStruct
    {
        /// <summary>
        /// This has no initializer, so it is null until ReadFrom or a caller assigns it.
        /// </summary>
        public List<ZipDownloadItem> vDownloadList { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vDownloadList = (List<ZipDownloadItem>) _is.Read<List<ZipDownloadItem>>(vDownloadList, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vDownloadList, 0);
        }
    };
}
