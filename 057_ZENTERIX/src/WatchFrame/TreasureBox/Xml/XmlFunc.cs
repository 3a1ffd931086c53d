/*
 * Persists two local settings, the treasure-box setting and the mini-guide setting, as Base64 text
 * inside small XML files under the user's application-data folder. The constructor fixes both file
 * paths. The Initialize methods read a file's Base64 text, decode it and deserialize it as JCE
 * into the matching property, and the Save methods write a caller-supplied Base64 string back to
 * the file. Failures are logged and reported as false instead of being thrown.
 */
using System;
using System.Xml;
using System.Windows.Controls;
using System.Windows;
using System.Xml.Serialization;
using System.IO;
using Zenterix.MessageBus;
using System.Security.Cryptography;
using System.Security.Permissions;
using Zenterix.WatchFrame.TreasureBox.LocalProtocol;
using Zenterix.Utility.DebugInfo;

namespace Zenterix.WatchFrame.TreasureBox.Xml
{
    class XmlFunc
    {
        private String treasureBoxSettingPath = "";
        private String showMiniGuidePath = "";

        /// <summary>
        /// Both properties start as empty objects, so callers get defaults when no file has been
        /// read yet.
        /// </summary>
        public LocalTreasureBoxSetting treasureBoxSetting { get; set; }
        public LocalShowMiniGuide showMiniGuideCfg { get; set; }

        internal XmlFunc()
        {
            try
            {
                treasureBoxSetting = new LocalTreasureBoxSetting();
                showMiniGuideCfg = new LocalShowMiniGuide();

                // If building or creating this folder throws, both paths stay empty, and later
                // reads and saves then fail and return false.
                string szPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(szPath))
                {
                    Directory.CreateDirectory(szPath);
                }

                treasureBoxSettingPath = szPath + @"\LocalTreasureBoxSetting.xml";
                showMiniGuidePath = szPath + @"\LocalShowMiniGuide.xml";
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        internal bool InitializeTreasureBoxSetting()
        {
            try
            {
                string szBase64 = "";
                if (ReadXmlFile(ref szBase64, "TreasureBoxSetting", treasureBoxSettingPath))
                {
                    var inputStream = new Wup.Jce.JceInputStream(System.Convert.FromBase64String(szBase64));
                    // The property is replaced before ReadFrom runs, so a decode error after this
                    // point leaves a fresh, partly filled object in it. A bad Base64 string throws
                    // earlier and leaves the old object in place.
                    treasureBoxSetting = new LocalTreasureBoxSetting();
                    treasureBoxSetting.ReadFrom(inputStream);
                    return true;
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }

        internal bool InitializeShowMiniGuideSetting()
        {
            try
            {
                string szBase64 = "";
                if (ReadXmlFile(ref szBase64, "ShowMiniGuide", showMiniGuidePath))
                {
                    var inputStream = new Wup.Jce.JceInputStream(System.Convert.FromBase64String(szBase64));
                    showMiniGuideCfg = new LocalShowMiniGuide();
                    showMiniGuideCfg.ReadFrom(inputStream);
                    return true;
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }

        internal bool SaveTreasureBoxSettingToXmlFile(string freasureBoxSettingBase64)
        {
            return SaveToXmlFile(freasureBoxSettingBase64, "TreasureBoxSetting", treasureBoxSettingPath);
        }

        internal bool SaveShowMiniGuideToXmlFile(string miniGuideBase64)
        {
            return SaveToXmlFile(miniGuideBase64, "ShowMiniGuide", showMiniGuidePath);
        }

        internal Boolean SaveToXmlFile(string sBase64, string xmlNode, string filePath)
        {
            try
            {
                if (sBase64 == null || sBase64.Length == 0)
                    return false;
                // The old file is deleted before the new document is built, so if building or
                // saving fails, the file is left missing rather than unchanged.
                if (IsXmlFileExist(filePath))
                {
                    File.Delete(filePath);
                }
                // Builds an XML declaration, then a Root element holding one element named xmlNode
                // whose text is the Base64 string; ReadXmlFile expects this same layout.
                XmlDocument newDoc = new XmlDocument();
                XmlDeclaration xmld = newDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

                newDoc.AppendChild(xmld);
                XmlElement root = newDoc.CreateElement("Root");
                newDoc.AppendChild(root);

                XmlElement node1 = newDoc.CreateElement(xmlNode);
                XmlText xtdatainfo = newDoc.CreateTextNode(sBase64);
                node1.AppendChild(xtdatainfo);

                root.AppendChild(node1);
                newDoc.Save(filePath);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        private Boolean ReadXmlFile(ref string config, string xmlNode, string filePath)
        {
            try
            {
                config = "";
                if (!IsXmlFileExist(filePath))
                    return false;

                XmlDocument newDoc = new XmlDocument();
                // Clearing the resolver keeps Load from fetching external DTDs or entities that
                // the file references.
                newDoc.XmlResolver = null;
                newDoc.Load(filePath);
                var root = newDoc.DocumentElement;

                // Only direct children of the root are searched, and the first one whose name
                // matches is used.
                foreach (XmlNode xmlNod in root.ChildNodes)
                {
                    if (xmlNod.Name == xmlNode)
                    {
                        config = xmlNod.InnerText;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
                config = "";
                return false;
            }
            // A matching node with empty text, or no match at all, counts as failure.
            return config != null ? config.Length > 0 : false;
        }

        private Boolean IsXmlFileExist(string filePath)
        {
            try
            {
                // A null or empty path, such as the one a failed constructor leaves, counts as no
                // file.
                if (filePath == null || filePath.Length == 0)
                    return false;
                return File.Exists(filePath);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }

    }
}
