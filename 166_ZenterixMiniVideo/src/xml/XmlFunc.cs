/*
 * Persists the mini window's size and position as two small XML files under the roaming
 * application-data folder. Each file holds one Base64 string of Jce bytes inside a Root element.
 * MinVM encodes values and calls the Save methods, and calls the Initialize methods to decode a
 * file back into minWndSize or minWndPosition. Saving replaces the whole file, while reading scans
 * the root's children for the named node. Failures print to the console and return false.
 */
using System;
using System.IO;
using System.Xml;
using Wup.Jce;
using Zenterix.MiniVideo.LocalProtocol;

namespace Zenterix.MiniVideo.xml
{
    //读取和保存xml
    class XmlFunc
    {
        /// <summary>
        /// Starts as a default struct and is replaced by a new instance on each decode, so callers
        /// must read the property again after an Initialize call.
        /// </summary>
        public LocalMinWindowSize minWndSize { get; set; }
        public LocalMinWindowPosition minWndPosition { get; set; }
        /// <summary>
        /// These stay empty if the constructor fails. IsXmlFileExist then reports false for them,
        /// so reads return false and saves fail inside their catch.
        /// </summary>
        private string MinSizeXmlPath = "";
        private string MinPositionXmlPath = "";

        internal XmlFunc()
        {
            try
            {
                minWndSize = new LocalMinWindowSize();
                minWndPosition = new LocalMinWindowPosition();
                string sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(sPath)) { Directory.CreateDirectory(sPath); }
                MinSizeXmlPath = sPath + "\\LocalMinWindowSize.xml";
                MinPositionXmlPath = sPath + "\\LocalMinWindowPosition.xml";
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 获取小屏模式尺寸设置
        /// </summary>
        /// <returns></returns>
        internal bool InitializeMinWinSizeSetting()
        {
            // Returns true only when the MinSizeInfo node held text that decoded. Invalid Base64
            // throws into the catch and returns false, and tags missing from the bytes keep
            // LocalMinWindowSize's defaults.
            try
            {
                string sBase64 = "";
                if (ReadXmlFile(ref sBase64, "MinSizeInfo", MinSizeXmlPath))
                {
                    JceInputStream _inputStream = new JceInputStream(Convert.FromBase64String(sBase64));
                    minWndSize = new LocalMinWindowSize();
                    minWndSize.ReadFrom(_inputStream);
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        ///  获取小屏位置设置
        /// </summary>
        /// <returns></returns>
        internal bool InitializeMinWinPositionSetting()
        {
            // Same steps as the size read, applied to the MinPositionInfo node in the position
            // file.
            try
            {
                string sBase64 = "";
                if (ReadXmlFile(ref sBase64, "MinPositionInfo", MinPositionXmlPath))
                {
                    JceInputStream _inputStream = new JceInputStream(Convert.FromBase64String(sBase64));
                    minWndPosition = new LocalMinWindowPosition();
                    minWndPosition.ReadFrom(_inputStream);
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// 保存小屏尺寸
        /// </summary>
        /// <param name="minSizeBase64"></param>
        /// <returns></returns>
        internal bool SaveMiniSizeToXmlFile(string minSizeBase64)
        {
            return SaveToXmlFile(minSizeBase64, "MinSizeInfo", MinSizeXmlPath);
        }

        /// <summary>
        /// 保存小屏位置
        /// </summary>
        /// <param name="minPositionBase64"></param>
        /// <returns></returns>
        internal bool SaveMiniPositionToXmlFile(string minPositionBase64)
        {
            return SaveToXmlFile(minPositionBase64, "MinPositionInfo", MinPositionXmlPath);
        }

        /// <summary>
        /// Deletes any existing file and writes a new document with a declaration, Root and one
        /// child named xmlNode holding the text. A null or empty string returns false before the
        /// delete, so the old file remains.
        /// </summary>
        internal bool SaveToXmlFile(string sBase64, string xmlNode, string filePath)
        {
            try
            {
                if (null == sBase64 || sBase64.Length == 0) { return false; }
                if (IsXmlFileExist(filePath)) { File.Delete(filePath); }

                XmlDocument doc = new XmlDocument();
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);  //文件声明
                doc.AppendChild(xmldecl);
                XmlElement root = doc.CreateElement("Root");
                doc.AppendChild(root);
                XmlElement elem1 = doc.CreateElement(xmlNode);
                XmlText textelem1 = doc.CreateTextNode(sBase64);
                elem1.AppendChild(textelem1);
                root.AppendChild(elem1);
                doc.Save(filePath);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// config is cleared first so a false return never carries stale text, and the first
        /// matching child wins. An empty node counts as missing, because true needs non-empty text.
        /// </summary>
        private bool ReadXmlFile(ref string config, string xmlNode, string filePath)
        {
            try
            {
                config = "";
                if (!IsXmlFileExist(filePath)) { return false; }

                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops the loader from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(filePath);
                XmlNode root = doc.DocumentElement;
                foreach (XmlNode x in root.ChildNodes)
                {
                    if (x.Name == xmlNode) { config = x.InnerText; break; }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                config = "";
                return false;
            }
            return (null != config && config.Length > 0);
        }

        private bool IsXmlFileExist(string filePath)
        {
            try
            {
                // A null or empty path counts as absent instead of being passed to File.Exists.
                if (filePath == null || filePath.Length == 0) { return false; }
                return File.Exists(filePath);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

    }
}
