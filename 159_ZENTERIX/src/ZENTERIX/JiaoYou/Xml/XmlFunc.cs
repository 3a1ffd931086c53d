/*
 * Stores a LocalSettingInfo as the Base64 text of its Jce bytes inside a small XML file under the
 * user's roaming application data folder. The constructor builds the folder and file path and
 * creates the folder. InitializeAppSetting reads the file, decodes it and replaces SettingInfo,
 * returning true only on that path. A missing or empty file returns false and leaves the default
 * SettingInfo in place. If decoding or parsing throws, the current SettingInfo is written back so
 * a readable file exists next time.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows;
using Zenterix.JiaoYou.LocalProtocol;

namespace Zenterix.JiaoYou.Xml
{
    class XmlFunc
    {
        /// <summary>
        /// Stays empty if the constructor fails; IsXmlFileExist then reports no file, and a later
        /// save fails and returns false.
        /// </summary>
        string AppXmlPath = "";
        public LocalSettingInfo SettingInfo { get; set; }
        internal XmlFunc()
        {
            try
            {
                SettingInfo = new LocalSettingInfo();
                // The subfolder is joined with hard-coded backslashes, giving a path such as the
                // roaming AppData folder followed by ZenterixPc\Setting.
                string RootDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(RootDirectory))
                {
                    Directory.CreateDirectory(RootDirectory);
                }
                AppXmlPath = RootDirectory + "\\LocalAppSetting.xml";
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 读取LocalApp.xml中的信息配置
        /// </summary>
        /// <returns></returns>
        internal bool InitializeAppSetting()
        {
            try
            {
                string echoStr = "";
                // ReadXmlFile returns true only when it found non-empty text in a SettingInfo
                // element.
                if (ReadXmlFile(ref echoStr))
                {
                    Wup.Jce.JceInputStream JStream = new Wup.Jce.JceInputStream(System.Convert.FromBase64String(echoStr));
                    // A fresh instance means tags missing from the stream fall back to class
                    // defaults rather than to values from an earlier load.
                    SettingInfo = new LocalSettingInfo();
                    SettingInfo.ReadFrom(JStream);
                    return true;
                }
            }
            catch (Exception)
            {
                //重新生成一版新的配置信息
                Wup.Jce.JceOutputStream JStream = new Wup.Jce.JceOutputStream();
                // If ReadFrom threw, SettingInfo is already the new, partly read instance, so the
                // values read before the failure are what get saved.
                SettingInfo.WriteTo(JStream);
                string configInfo = System.Convert.ToBase64String(JStream.toByteArray());
                SaveToXmlFile(configInfo);
            }

            // Also reached when the file is missing or empty; in that case nothing is written.
            return false;
        }
        /// <summary>
        /// 将信息存储到XML文件中
        /// </summary>
        /// <param name="SettingBase64"></param>
        /// <returns></returns>
        internal bool SaveToXmlFile(string SettingBase64)
        {
            try
            {
                // Null or empty input returns false and leaves any existing file untouched.
                if (SettingBase64 == null || SettingBase64.Length == 0)
                    return false;

                // The old file is deleted before the new one is built, so a failing Save leaves no
                // file at all and returns false.
                if (IsXmlFileExist())
                    File.Delete(AppXmlPath);

                XmlDocument XmlDoc = new XmlDocument();

                //添加文件头信息
                XmlDeclaration xmldecl = XmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlDoc.AppendChild(xmldecl);

                // The saved document is a Root element holding one SettingInfo element whose text
                // is the Base64 string.
                XmlElement Root = XmlDoc.CreateElement("Root");
                XmlDoc.AppendChild(Root);

                XmlElement settingNode = XmlDoc.CreateElement("SettingInfo");
                XmlText xtNode = XmlDoc.CreateTextNode(SettingBase64);
                settingNode.AppendChild(xtNode);
                Root.AppendChild(settingNode);

                XmlDoc.Save(AppXmlPath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 从XML文件中读取信息
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                if (!IsXmlFileExist()) return false;

                XmlDocument XmlDoc = new XmlDocument();
                // A null resolver stops Load from fetching external resources such as DTDs
                // referenced by the file.
                XmlDoc.XmlResolver = null;
                XmlDoc.Load(AppXmlPath);
                // Only direct children of the root are checked, and the first SettingInfo element
                // found wins.
                foreach (XmlNode Elem in XmlDoc.DocumentElement.ChildNodes)
                {
                    if (Elem.Name == "SettingInfo")
                    {
                        config = Elem.InnerText;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                config = "";
                return false;
            }
            // An element that exists but is empty still counts as no configuration.
            return config != null && config.Length > 0;
        }
        bool IsXmlFileExist()
        {
            try
            {
                if (AppXmlPath == null || AppXmlPath.Length == 0) return false;
                return File.Exists(AppXmlPath);
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
