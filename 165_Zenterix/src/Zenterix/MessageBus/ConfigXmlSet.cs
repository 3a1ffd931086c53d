/*
 * Stores string settings as child elements of a root element in XML files, kept in a Setting
 * subfolder of the user's roaming application data folder. getConfig looks up the first child
 * named setApp and falls back to a caller-supplied default. setConfig creates the folder if
 * needed, then has _saveSettingsToFile update or add that child and rewrite the whole file. Both
 * load paths disable the XML resolver, so external resources are not fetched. If loading or saving
 * throws, the catch deletes the settings file, losing every setting stored in it.
 */
using System;
using System.IO;
using System.Xml;

namespace Zenterix.MessageBus
{
    public class ConfigXmlSet
    {
        private static string AppdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        /// <summary>
        /// Built once at type load; fileName is appended after a backslash, so it names a file
        /// directly inside this folder.
        /// </summary>
        private static string CachePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
        /// <summary>
        /// Returns true with the element's inner text when the element is found, and otherwise
        /// false with retValue left at strDefaultValue. For example, with
        /// &lt;Root&gt;&lt;Volume&gt;5&lt;/Volume&gt;&lt;/Root&gt;, setApp "Volume" gives "5" and
        /// true, while "Mute" gives the default and false.
        /// </summary>
        public static bool getConfig(out string retValue, string setApp, string strDefaultValue, string fileName)
        {
            string strSettingFile = CachePath + @"\" + fileName;
            bool ret = false;
            retValue = strDefaultValue;
            try
            {
                // A missing file is not an error: the default stands and nothing is deleted.
                if (!_isXmlFileExist(strSettingFile)) return ret;

                XmlDocument xmlFile = new XmlDocument();
                xmlFile.XmlResolver = null;
                xmlFile.Load(strSettingFile);
                // Only direct children of the root are searched, and the name match is
                // case-sensitive.
                foreach (XmlNode i in xmlFile.DocumentElement.ChildNodes)
                {
                    if (i.Name == setApp)
                    {
                        retValue = i.InnerText;
                        ret = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                //发生异常则是配置文件被破坏，属非正常状态，需删除
                if (_isXmlFileExist(strSettingFile))
                    File.Delete(strSettingFile);
            }
            return ret;
        }
        /// <summary>
        /// Returns true only when the file was written; a failure to create the folder is swallowed
        /// and reported as false.
        /// </summary>
        public static bool setConfig(string setApp, string value, string fileName)
        {
            try
            {
                string strSettingFile = CachePath + @"\" + fileName;

                if (!Directory.Exists(CachePath))
                    Directory.CreateDirectory(CachePath);

                return _saveSettingsToFile(setApp, value, strSettingFile);
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Updates the first matching child in place or appends a new one, keeping the other
        /// settings. Without a file it starts a new document with an XML declaration and a Root
        /// element.
        /// </summary>
        static bool _saveSettingsToFile(string setApp, string value, string sXmlFilePath)
        {
            bool ret = false;
            // An empty path is rejected before any XML work.
            if (0 >= sXmlFilePath.Length) return false;
            try
            {
                XmlDocument xmlDocInfo = new XmlDocument();
                xmlDocInfo.XmlResolver = null;
                if (_isXmlFileExist(sXmlFilePath))
                {
                    xmlDocInfo.Load(sXmlFilePath);
                    XmlElement xmlRoot = xmlDocInfo.DocumentElement;

                    bool IsNodeExist = false;
                    foreach (XmlNode xmlNode in xmlRoot.ChildNodes)
                    {
                        if (xmlNode.Name == setApp)
                        {
                            IsNodeExist = true;
                            // Setting InnerText replaces the node's children with one text node,
                            // so special characters are escaped when the document is saved.
                            xmlNode.InnerText = value;
                            break;
                        }
                    }
                    if (IsNodeExist == false)
                    {
                        // CreateElement throws for a setApp that is not a valid XML name, which
                        // sends control to the catch and deletes the existing file, so setting
                        // names must be valid element names.
                        XmlElement xmlNode = xmlDocInfo.CreateElement(setApp);
                        XmlText xmlNodeText = xmlDocInfo.CreateTextNode(value);
                        xmlNode.AppendChild(xmlNodeText);
                        xmlRoot.AppendChild(xmlNode);
                    }
                }
                else
                {
                    XmlDeclaration xmldecl = xmlDocInfo.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmlDocInfo.AppendChild(xmldecl);

                    XmlElement xmlRoot = xmlDocInfo.CreateElement("Root");
                    xmlDocInfo.AppendChild(xmlRoot);

                    XmlElement xmlNode = xmlDocInfo.CreateElement(setApp);
                    XmlText xmlNodeText = xmlDocInfo.CreateTextNode(value);
                    xmlNode.AppendChild(xmlNodeText);
                    xmlRoot.AppendChild(xmlNode);
                }
                // The whole document is rewritten on every save.
                xmlDocInfo.Save(sXmlFilePath);
                ret = true;
            }
            catch (Exception)
            {
                //发生异常则是配置文件被破坏，属非正常状态，需删除
                if (_isXmlFileExist(sXmlFilePath))
                    File.Delete(sXmlFilePath);
            }
            return ret;
        }

        /// <summary>
        /// Treats null or empty as absent, and File.Exists itself reports false for paths it cannot
        /// check.
        /// </summary>
        static bool _isXmlFileExist(string sXmlFilePath)
        {
            try
            {
                if (sXmlFilePath == null || 0 == sXmlFilePath.Length)
                    return false;
                return File.Exists(sXmlFilePath);
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
