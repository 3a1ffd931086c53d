/*
 * Keeps the search record as a single Base64 string in Root/SearchInfo of LocalSearchRecord.xml
 * under the roaming AppData folder ZenterixPc\Setting. The constructor builds that path and
 * creates the folder. InitializeSearchSetting reads the text, decodes the Base64 and deserializes
 * a LocalSearchRecord from a JCE stream into searchRecordSetting, while SaveToXmlFile rewrites the
 * file from a Base64 string supplied by the caller. Errors are logged and returned as false.
 */
using System;
using System.IO;
using System.Xml;
using Zenterix.TitleLayout.SearchCtrl.LocalProtocol;
using Zenterix.Utility.DebugInfo;
using Wup.Jce;

namespace Zenterix.TitleLayout.SearchCtrl.xml
{
    class XmlFunc
    {
        /// <summary>
        /// Starts as an empty record and is replaced only when InitializeSearchSetting gets past
        /// reading the file.
        /// </summary>
        public LocalSearchRecord searchRecordSetting { get; set; }
        /// <summary>
        /// Stays empty if the constructor fails, which IsXmlFileExist treats as no file.
        /// </summary>
        private string SearchXmlPath = "";
        internal XmlFunc()
        {
            try
            {
                searchRecordSetting = new LocalSearchRecord();
                string _settingPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (Directory.Exists(_settingPath) == false)
                {
                    System.IO.Directory.CreateDirectory(_settingPath);
                }
                SearchXmlPath = _settingPath + "\\LocalSearchRecord.xml";
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        //读取本地文件搜索记录
        internal bool InitializeSearchSetting()
        {
            try
            {
                string strConfigSearchRecord = "";
                if (ReadXmlFile(ref strConfigSearchRecord))             //获取文件节点数据
                {
                    // Text that is not valid Base64 throws FormatException, which is caught and
                    // gives false. If ReadFrom throws, the field already holds the new, partly
                    // read record.
                    JceInputStream _jceInputStream = new JceInputStream(Convert.FromBase64String(strConfigSearchRecord));
                    searchRecordSetting = new LocalSearchRecord();
                    searchRecordSetting.ReadFrom(_jceInputStream);
                    return true;
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
        //读取文件
        private bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                if (IsXmlFileExist() == false)                                             //判断是否已经存在搜索记录文件
                {
                    return false;
                }

                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external resources such as DTDs are not fetched while loading.
                xDoc.XmlResolver = null;
                xDoc.Load(SearchXmlPath);
                // Only the first SearchInfo child of the root is used; without one, config stays
                // empty and the read reports false.
                foreach (XmlNode xn in xDoc.DocumentElement.ChildNodes)
                {
                    if (xn.Name == "SearchInfo")
                    {
                        config = xn.InnerText;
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

            // True only when non-empty text was found.
            return config?.Length > 0;
        }
        //保存搜索记录
        internal bool SaveToXmlFile(string searchBase64)
        {
            try
            {
                // Null or empty input returns false before the existing file is touched.
                if (searchBase64 == null || searchBase64.Length == 0)
                {
                    return false;
                }

                // Any existing file is deleted first, and a fresh document holding only the
                // declaration, Root and one SearchInfo is saved.
                if (IsXmlFileExist())                                                  //已存在搜索文件时，先删除原文件后再建新文件
                {
                    File.Delete(SearchXmlPath);
                }
                XmlDocument xDoc = new XmlDocument();                               //生成xml格式文件
                XmlDeclaration xDec = xDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xDoc.AppendChild(xDec);

                XmlElement xRoot = xDoc.CreateElement("Root");                      //保存用户xml搜索记录
                xDoc.AppendChild(xRoot);
                XmlElement xElem = xDoc.CreateElement("SearchInfo");
                XmlText xText = xDoc.CreateTextNode(searchBase64);
                xElem.AppendChild(xText);
                xRoot.AppendChild(xElem);
                xDoc.Save(SearchXmlPath);
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                // An empty path, left when the constructor failed, counts as no file.
                if (SearchXmlPath == null || SearchXmlPath.Length == 0)
                {
                    return false;
                }
                return System.IO.File.Exists(SearchXmlPath);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
    }
}
