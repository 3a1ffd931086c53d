using Zenterix.Setting.LocalProtocol;
using System;
using System.IO;
using System.Xml;

namespace Zenterix.Setting.Xml
{
    /// <summary>
    /// Keeps the local settings as Jce Base64 text in one node of an XML file under the user's
    /// roaming application data.
    /// </summary>
    class XmlFunc
    {
        public LocalSettingInfo SettingInfo { get; set; }

        private String SettingInfoXmlPath = "";

        internal XmlFunc()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            SettingInfoXmlPath = Path.Combine(dir, "LocalSettingInfo.xml");
        }

        /// <summary>
        /// A missing or unreadable file leaves the defaults; true in every case but an exception.
        /// </summary>
        internal bool InitializeAppSetting()
        {
            try
            {
                SettingInfo = new LocalSettingInfo();
                if (File.Exists(SettingInfoXmlPath))
                {
                    var xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(SettingInfoXmlPath);
                    XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("SettingInfo");
                    if (node != null && node.InnerText.Length > 0)
                    {
                        SettingInfo.ReadFrom(new Wup.Jce.JceInputStream(System.Convert.FromBase64String(node.InnerText)));
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        internal bool SaveToXmlFile(string sBase64)
        {
            try
            {
                if (string.IsNullOrEmpty(sBase64))
                {
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlElement root = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(root);
                XmlElement node = xmlDoc.CreateElement("SettingInfo");
                node.AppendChild(xmlDoc.CreateTextNode(sBase64));
                root.AppendChild(node);
                xmlDoc.Save(SettingInfoXmlPath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
