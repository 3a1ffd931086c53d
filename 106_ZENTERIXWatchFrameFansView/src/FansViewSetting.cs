/*
 * Persists one setting between runs, a map from string keys to maps of long to lists of long. The
 * singleton's constructor resolves the file path, then reads the XML file, base64-decodes its
 * SettingInfo text and Jce-deserializes it into tag 1. SaveSettingsToFile reverses that chain and
 * replaces the file. Any failure leaves the dictionary as it was, which is null if nothing loaded,
 * so callers must save explicitly after changing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Wup.Jce;
using MsgBus;

namespace Zenterix.WatchFrame.FansView
{
    public class FansViewSetting : JceStruct
    {
        private static FansViewSetting _instance = null;
        private string sXmlFilePath = "";

        public FansViewSetting()
        {
            this.Initialize();
        }
        public Dictionary<String, Dictionary<long, List<long>>> dictSuperFansDayTips { get; set; }

        public static FansViewSetting Instance()
        {
            // The first call runs the constructor, which creates the directory and reads the file
            // from disk.
            return (FansViewSetting._instance = FansViewSetting._instance ?? new FansViewSetting());
        }

        private void Initialize()
        {
            _InitXmlPath();
            try
            {
                string sValue = "";
                // ReadXmlFile returns true only for non-empty text. A corrupt value makes
                // FromBase64String throw, the catch absorbs it, and the setting stays unloaded.
                if (ReadXmlFile(ref sValue))
                {
                    JceInputStream JceIn = new JceInputStream(Convert.FromBase64String(sValue));
                    ReadFrom(JceIn);
                }
            }
            catch { }

        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 1 must match the tag that WriteTo uses, or saved data will not round-trip.
            this.dictSuperFansDayTips = (Dictionary<String, Dictionary<long, List<long>>>)_is.Read(this.dictSuperFansDayTips, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.dictSuperFansDayTips, 1);
        }

        public void SaveSettingsToFile()
        {
            // An empty path means _InitXmlPath failed, so nothing is written.
            if (sXmlFilePath.Length <= 0)
                return;

            try
            {
                JceOutputStream oJceOutput = new JceOutputStream();
                WriteTo(oJceOutput);
                string sConfig = Convert.ToBase64String(oJceOutput.toByteArray());
                if (sConfig == null || sConfig.Length == 0)
                    return;

                // The old file is deleted before the new document is saved. If Save then throws,
                // the catch leaves no file and the previous setting is gone.
                if (IsXmlFileExist())
                    File.Delete(sXmlFilePath);

                XmlDocument doc = new XmlDocument();
                XmlDeclaration docDec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(docDec);

                // ReadXmlFile looks for a SettingInfo child directly under this root, so the
                // layout here and there must stay in step.
                XmlElement rootEle = doc.CreateElement("Root");
                doc.AppendChild(rootEle);

                XmlElement fileNode = doc.CreateElement("SettingInfo");
                XmlText dataText = doc.CreateTextNode(sConfig);
                fileNode.AppendChild(dataText);
                rootEle.AppendChild(fileNode);
                doc.Save(sXmlFilePath);
            }
            catch (Exception)
            { }
        }

        private void _InitXmlPath()
        {
            try
            {
                // The folder sits under the user's roaming application data and is created if it
                // is missing.
                string sDirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
                if (!Directory.Exists(sDirectoryPath))
                    Directory.CreateDirectory(sDirectoryPath);

                sXmlFilePath = sDirectoryPath + "\\LocalFansSetting.xml";
            }
            catch { }
        }

        private bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                //没有配置文件或者，读取错误就直接返回
                if (!IsXmlFileExist())
                    return false;

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(sXmlFilePath);
                XmlNodeList rootNodeList = xmlDoc.DocumentElement.ChildNodes;
                // Only direct children of the root are searched, and the first SettingInfo node
                // wins.
                foreach (XmlNode node in rootNodeList)
                {
                    if (node.Name == "SettingInfo")//获取XML文件具体数据
                    {
                        config = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                config = "";
                return false;
            }

            if (config != null)
                return config.Length > 0;
            else
                return false;
        }

        /// <summary>
        /// Returns false for an empty path and for any exception from File.Exists.
        /// </summary>
        private bool IsXmlFileExist()
        {
            try
            {
                if (sXmlFilePath == null || sXmlFilePath.Length == 0)
                    return false;

                return File.Exists(sXmlFilePath);
            }
            catch
            { }

            return false;
        }
    }


}
