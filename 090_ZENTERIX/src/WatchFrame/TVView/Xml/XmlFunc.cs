/*
 * Persists a LocalSubscribeAndGiftSend record as Base64 text inside a single-element XML file
 * under the user's application data folder. The constructor builds the file path and starts with
 * an empty record. InitializeSubscribeAndGiftSend reads the element back, decodes the Base64 and
 * fills a fresh record from a Jce stream. SaveSubscribeAndGiftSendToXmlFile writes a string that
 * the caller has already encoded. Failures are caught and logged through DebugView, and the bool
 * methods report them as false rather than throwing.
 */
using System;
using System.Xml;
using System.IO;
using Zenterix.RoomExtra.TVView.LocalProtocol;
using Zenterix.Utility.DebugInfo;
using Wup.Jce;

namespace Zenterix.WatchFrame.TVView.Xml
{
    class XmlFunc
    {
        /// <summary>
        /// Starts as an empty record. InitializeSubscribeAndGiftSend swaps in a new instance just
        /// before ReadFrom, so if reading then fails, the new record stays in place rather than the
        /// old one.
        /// </summary>
        public LocalSubscribeAndGiftSend subscribeAndGiftSend { get; set; }

        /// <summary>
        /// Stays empty if the constructor fails before assigning it; IsXmlFileExist then reports
        /// false, so loading returns false.
        /// </summary>
        string subscribeAndGiftSendPath = "";

        internal XmlFunc()
        {
            try
            {
                subscribeAndGiftSend = new LocalSubscribeAndGiftSend();

                // The folder is created when it is absent, so the later Save has a directory to
                // write into.
                string strDirPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!System.IO.Directory.Exists(strDirPath))
                    System.IO.Directory.CreateDirectory(strDirPath);

                subscribeAndGiftSendPath = strDirPath + "\\LocalSubscribeAndGiftSend.xml";
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
        }

        internal bool InitializeSubscribeAndGiftSend()
        {
            try
            {
                string subscribeAndGiftSendBase64 = "";
                if (ReadXmlFile(ref subscribeAndGiftSendBase64, "SubscribeAndGiftSend", subscribeAndGiftSendPath))
                {
                    // The stored text must be Base64 of Jce-encoded bytes; invalid Base64 throws,
                    // is logged, and the method returns false.
                    JceInputStream stream = new JceInputStream(System.Convert.FromBase64String(subscribeAndGiftSendBase64));
                    subscribeAndGiftSend = new LocalSubscribeAndGiftSend();
                    subscribeAndGiftSend.ReadFrom(stream);
                    return true;
                }
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }

            return false;
        }

        /// <summary>
        /// The caller passes an already Base64-encoded record; no encoding happens here.
        /// </summary>
        internal bool SaveSubscribeAndGiftSendToXmlFile(string subscribeAndGiftSendBase64)
        {
            return SaveToXmlFile(subscribeAndGiftSendBase64, "SubscribeAndGiftSend", subscribeAndGiftSendPath);
        }

        internal bool SaveToXmlFile(string sBase64, string xmlNode, string filePath)
        {
            try
            {
                // Null or empty input returns false without touching any existing file.
                if (sBase64 == null || sBase64.Length == 0) return false;

                // The old file is deleted before the new document is saved, so if Save then fails,
                // the previous contents are lost.
                if (IsXmlFileExist(filePath)) File.Delete(filePath);

                //创建xml文件 
                XmlDocument xdoc = new XmlDocument();
                //创建xml声明部分，即<?Xmlversion="1.0"encoding="utf-8"?>
                XmlDeclaration xdec = xdoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xdoc.AppendChild(xdec);
                //创建根节点
                XmlElement root = xdoc.CreateElement("Root");
                xdoc.AppendChild(root);
                //先创建好元素节点再添加节点内的文本 
                XmlElement googleNode = xdoc.CreateElement(xmlNode);
                XmlText googleText = xdoc.CreateTextNode(sBase64);
                googleNode.AppendChild(googleText);
                // The resulting shape is a declaration, then Root, then one child named xmlNode
                // holding the text, which is exactly what ReadXmlFile searches for.
                root.AppendChild(googleNode);
                //保存创建好的XML文档 
                xdoc.Save(filePath);
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        private bool ReadXmlFile(ref string config, string xmlNode, string filePath)
        {
            try
            {
                config = "";
                if (!IsXmlFileExist(filePath)) return false;

                //导入xml文档
                XmlDocument xDoc = new XmlDocument();
                // A null XmlResolver stops Load from resolving external resources, such as DTDs
                // referenced by the file.
                xDoc.XmlResolver = null;
                xDoc.Load(filePath);
                // Only direct children of the root are checked, and the first one with a matching
                // name wins.
                foreach (XmlNode xNode in xDoc.DocumentElement.ChildNodes)
                {
                    if (xNode.Name == xmlNode)
                    {
                        config = xNode.InnerText;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
                config = "";
                return false;
            }

            // Returns true only when a matching element held non-empty text; a missing element
            // leaves config empty and gives false.
            return config == null ? false : (config.Length > 0);
        }

        private bool IsXmlFileExist(string filePath)
        {
            try
            {
                // Null or empty paths and exceptions from File.Exists are both treated as a
                // missing file.
                if (filePath == null || filePath.Length == 0) return false;
                return File.Exists(filePath);
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }

            return false;

        }
    }
}
