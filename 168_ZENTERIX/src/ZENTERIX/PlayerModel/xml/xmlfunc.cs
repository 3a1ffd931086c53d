/*
 * Saves and loads two settings objects as base64 text inside small XML files in an
 * application-data folder. Each file holds a Root element with one named child whose text is the
 * base64 data. Loading decodes that text into a Jce input stream and calls ReadFrom on a fresh
 * object. Any failure leaves a default object in place.
 */
using Zenterix.PlayerModel.LocalProtocol;
using System;
using System.IO;
using System.Xml;

namespace Zenterix.PlayerModel.xml
{
    using Convert = System.Convert;
    internal class XmlFunc
    {
        public LocalVideoPlayerSetting videoPlayerSetting { get; set; }
        public LocalBarrageSettingInfo BarrageSettingInfoCfg { get; set; }


        private String VideoPlayerSettingXmlPath = "";
        private String BarrageSettingInfoPath = "";

        internal XmlFunc()
        {
            // The settings folder is created here, so the save methods can write into it.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            VideoPlayerSettingXmlPath = dir + @"\LocalVideoPlayerSetting.xml";
            BarrageSettingInfoPath    = dir + @"\LocalBarrageSettingInfo.xml";
        }

        internal void InitializeVideoPlayerSetting()
        {
            try
            {
                string sBase64 = "";
                // A default object is assigned before reading. A missing file, bad base64 or
                // failed ReadFrom all leave these defaults, because exceptions are swallowed.
                videoPlayerSetting = new LocalVideoPlayerSetting();
                if (ReadXmlFile(ref sBase64, "VideoPlayerSetting", VideoPlayerSettingXmlPath))
                {
                    Wup.Jce.JceInputStream ds = new Wup.Jce.JceInputStream(Convert.FromBase64String(sBase64));
                    videoPlayerSetting.ReadFrom(ds);
                }
            }
            catch (Exception)
            {
            }      
        }

        internal void InitializeBarrageSetting()
        {
            // 读取本地缓存文件
            try
            {
                string sBase64 = "";
                BarrageSettingInfoCfg = new LocalBarrageSettingInfo();
                if (ReadXmlFile(ref sBase64, "BarrageSetting", BarrageSettingInfoPath))
                {
                    Wup.Jce.JceInputStream ds = new Wup.Jce.JceInputStream(Convert.FromBase64String(sBase64));
                    BarrageSettingInfoCfg.ReadFrom(ds);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only when non-empty text was found. Any exception clears config and yields
        /// false.
        /// </summary>
        private bool ReadXmlFile(ref String config, String xmlNode, String filePath)
        {
            try
            {
                config = "";

                if (!IsXmlFileExist(filePath))
                {
                    return false;
                }

                var xmlDoc = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // during Load.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);

                var root = xmlDoc.DocumentElement;
                // Only direct children of the root are checked, and the first one whose name
                // matches wins.
                foreach (XmlNode childNode in root.ChildNodes)
                {
                    if (childNode.Name == xmlNode)
                    {
                        config = childNode.InnerText;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                config = "";
            }

            return (config != null) && (config.Length > 0);
        }

        private bool IsXmlFileExist(string filePath)
        {
            try
            {
                // Null or empty paths count as missing, and exceptions also give false.
                if (filePath == null || filePath.Length == 0)
                {
                    return false;
                }

                FileInfo fileInfo = new FileInfo(filePath);
                return fileInfo.Exists;
            }
            catch (Exception)
            {

            }

            return false;
        }

        internal bool SaveVideoPlayerSettingToXmlFile(string videoPlayerSettingBase64)
        {
            return SaveToXmlFile(videoPlayerSettingBase64, "VideoPlayerSetting", VideoPlayerSettingXmlPath);
        }

        internal bool SaveBarrageSttingToXmlFile(string barrageSettingBase64)
        {
            return SaveToXmlFile(barrageSettingBase64, "BarrageSetting", BarrageSettingInfoPath);
        }

        /// <summary>
        /// Writes &lt;Root&gt;&lt;xmlNode&gt;base64&lt;/xmlNode&gt;&lt;/Root&gt; with a UTF-8
        /// declaration. Returns false for null or empty input without touching the file, and false
        /// on any exception.
        /// </summary>
        internal bool SaveToXmlFile(string sBase64, String xmlNode, string filePath)
        {
            try
            {
                if (sBase64 == null || sBase64.Length == 0)
                {
                    return false;
                }

                if (IsXmlFileExist(filePath))
                {
                    // The existing file is deleted before the new document is built and saved. If
                    // Save then fails, the method returns false and no file remains at the path.
                    File.Delete(filePath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmldecl);
                XmlElement root = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(root);

                XmlElement node = xmlDoc.CreateElement(xmlNode);
                XmlText channelId = xmlDoc.CreateTextNode(sBase64);
                node.AppendChild(channelId);

                root.AppendChild(node);
                xmlDoc.Save(filePath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
