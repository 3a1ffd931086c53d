/*
 * Keeps two property-view settings, a show flag and a response string, in an XML file under the
 * user's roaming application data folder. The constructor works out the file path and creates the
 * folder. InitializePropertySetting loads both values through ReadXmlFile, and SaveToXmlFile
 * rewrites the whole file and updates the in-memory properties. Each operation catches its
 * exceptions and reports failure by returning false.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml;

namespace Zenterix.WatchFrame.PropertyView.Xml
{
    class XmlFunc
    {
        /// <summary>
        /// Stays empty if the constructor throws, and IsXmlFileExist then makes reads report false.
        /// </summary>
        private string PropertyXmlPath = "";

        /// <summary>
        /// Stays true until a file with both elements is read or a save succeeds in validating its
        /// input.
        /// </summary>
        public bool NeedShow { get; private set; } = true;

        public string PropsListRsp { get; private set; } = "";

        internal XmlFunc()
        {
            try
            {
                string appdataPath = (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

                string directoryPath = Path.Combine(appdataPath, "ZenterixPc\\Setting");

                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                PropertyXmlPath = directoryPath + "\\LocalPropertySetting.xml";
            }
            catch (Exception )
            { 
            }
        }

        internal bool InitializePropertySetting()
        {
            try
            {
                return ReadXmlFile();                
            }
            catch (Exception )
            { 
            }

            return false;
        }

        private bool ReadXmlFile()
        {
            try
            {
                if (!IsXmlFileExist())
                {
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                // A null resolver stops the loader from fetching external DTDs or entities that
                // the file refers to.
                doc.XmlResolver = null;
                doc.Load(PropertyXmlPath);

                XmlElement root = doc.DocumentElement;

                string needShow = "";
                string propsListRsp = "";
                // Only direct children of the root are read and other elements are ignored; if a
                // name repeats, the last one wins.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "NeedShow")
                    {
                        needShow = node.InnerText;
                        continue;
                    }

                    if (node.Name == "PropsListRsp")
                    {
                        propsListRsp = node.InnerText;
                        continue;
                    }
                }

                // Both elements must be present and non-empty, otherwise neither property is
                // changed.
                if (needShow == null || needShow.Length == 0 || propsListRsp == null || propsListRsp.Length == 0)
                {
                    return false;
                }

                // Only the exact text "1" gives true; "0", "true" or any other text gives false.
                NeedShow = (needShow == "1") ? true : false;

                PropsListRsp = propsListRsp;
            }
            catch (Exception )
            {
                return false;
            }

            return true;
        }

        internal bool SaveToXmlFile(bool show, string listRsp)
        {
            try
            {
                // An empty list is refused, so the file never holds a value that ReadXmlFile would
                // then reject.
                if (listRsp == null || listRsp.Length == 0)
                {
                    return false;
                }

                // The properties change before the write, so if saving fails, memory and file
                // disagree.
                NeedShow = show;
                PropsListRsp = listRsp;

                string needShow = (show) ? "1" : "0";

                // The old file is removed first, and Save then writes a fresh one.
                if (IsXmlFileExist())
                {
                    File.Delete(PropertyXmlPath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(dec);

                // The layout is
                // <Root><NeedShow>1</NeedShow><PropsListRsp>text</PropsListRsp></Root>, the same
                // layout that ReadXmlFile parses.
                XmlElement rootElement = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(rootElement);

                XmlElement childElement1 = xmlDoc.CreateElement("NeedShow");
                XmlText childText1 = xmlDoc.CreateTextNode(needShow);
                childElement1.AppendChild(childText1);
                rootElement.AppendChild(childElement1);

                XmlElement childElement2 = xmlDoc.CreateElement("PropsListRsp");
                XmlText childText2 = xmlDoc.CreateTextNode(listRsp);
                childElement2.AppendChild(childText2);
                rootElement.AppendChild(childElement2);

                xmlDoc.Save(PropertyXmlPath);

                return true;
            }
            catch (Exception )
            { 
            }

            return false;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                // Covers the case where the constructor failed and left the path empty.
                if (PropertyXmlPath == null || PropertyXmlPath.Length == 0)
                {
                    return false;
                }

                return File.Exists(PropertyXmlPath);
            }
            catch (Exception )
            {
            }

            return false;
        }
    }
}
