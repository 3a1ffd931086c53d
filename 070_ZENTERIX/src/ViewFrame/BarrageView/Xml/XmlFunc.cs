/*
 * Persists the two entry-tip switches in a small XML file in a settings folder under the user's
 * roaming application-data directory. The constructor works out the path and creates the folder.
 * InitializeSetting reads the file into TipNormalSwitch and TipMgrSwitch, and SaveToXmlFile
 * updates both properties and rewrites the file. The file holds a Root element with ReportSwitch
 * and ForbidSwitch children whose text is "1" or "0".
 */
using System;

using System.Xml;
using System.IO;

namespace Zenterix.ViewFrame.BarrageView.Xml
{
    class XmlFunc
    {
        /// <summary>
        /// 是否显示土豪进场提示
        /// </summary>
        public bool TipNormalSwitch { get; private set; } = true;

        /// <summary>
        /// 是否显示房管进场提示
        /// </summary>
        public bool TipMgrSwitch { get; private set; } = true;

        /// <summary>
        /// 弹幕设置文件路径
        /// </summary>
        private string BarrageXmlPath = "";

        /// <summary>
        /// 构造
        /// </summary>
        internal XmlFunc()
        {
            // If building the path or creating the folder throws, BarrageXmlPath stays empty,
            // IsXmlFileExist reports no file and reads return false.
            try
            {
                string sPath =  Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }

                BarrageXmlPath = sPath + "\\LocalBarrageSetting.xml";
            }
            catch (Exception ex)
            {
            }
        }

        #region 方法

        /// <summary>
        /// 初始化设置
        /// </summary>
        internal bool InitializeSetting()
        {
            try
            {
                return this.ReadXmlFile();
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// 读取xml文件
        /// </summary>
        private bool ReadXmlFile()
        {
            try
            {
                // A missing file returns false and leaves both switches at their default true.
                if (!this.IsXmlFileExist())
                {
                    return false;
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external references in the file, such as a DTD, are not
                // fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(BarrageXmlPath);
                XmlElement xmlRoot = xmlDoc.DocumentElement;

                string normalSwitch = "";
                string mgrSwitch = "";

                // If an element appears more than once the last one wins, and elements with other
                // names are ignored.
                foreach (XmlNode xd in xmlRoot.ChildNodes)
                {
                    if (xd.Name == "ReportSwitch")
                    {
                        normalSwitch = xd.InnerText;
                    }
                    else if (xd.Name == "ForbidSwitch")
                    {
                        mgrSwitch = xd.InnerText;
                    }
                }

                // Both values must be present; otherwise neither property changes and the read
                // counts as failed.
                if (string.IsNullOrEmpty(normalSwitch) || string.IsNullOrEmpty(mgrSwitch))
                {
                    return false;
                }

                // Only the exact text "1" means on; "0", "true" or any other text means off.
                this.TipNormalSwitch = normalSwitch == "1" ? true : false;
                this.TipMgrSwitch = mgrSwitch == "1" ? true : false;
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存设置到xml
        /// </summary>
        internal bool SaveToXmlFile(bool reportSwitch, bool forbidSwitch)
        {
            try
            {
                // The properties are set before the write, so they hold the new values even if
                // saving fails and false is returned.
                this.TipNormalSwitch = reportSwitch;
                this.TipMgrSwitch = forbidSwitch;

                string normalSwitch = reportSwitch ? "1" : "0";
                string mgrSwitch = forbidSwitch ? "1" : "0";

                // The old file is deleted and a fresh document built and written in its place,
                // instead of editing existing nodes.
                if (this.IsXmlFileExist())
                {
                    File.Delete(BarrageXmlPath);
                }

                //创建XmlDocument
                XmlDocument m_xmlDoc = new XmlDocument();

                //创建xml声明部分
                XmlDeclaration xmldecl;
                xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                m_xmlDoc.AppendChild(xmldecl);

                //创建根节点
                XmlElement root = m_xmlDoc.CreateElement("Root");
                m_xmlDoc.AppendChild(root);

                //创建子级节点
                XmlElement Kind1 = m_xmlDoc.CreateElement("ReportSwitch");
                XmlText val1 = m_xmlDoc.CreateTextNode(normalSwitch);
                Kind1.AppendChild(val1);
                root.AppendChild(Kind1);

                XmlElement Kind2 = m_xmlDoc.CreateElement("ForbidSwitch");
                XmlText val2 = m_xmlDoc.CreateTextNode(mgrSwitch);
                Kind2.AppendChild(val2);
                root.AppendChild(Kind2);

                m_xmlDoc.Save(BarrageXmlPath);
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断弹幕设置文件是否存在
        /// </summary>
        /// <returns></returns>
        private bool IsXmlFileExist()
        {
            try
            {
                // An empty path is left when the constructor failed, and it is reported as no
                // file.
                if (string.IsNullOrEmpty(BarrageXmlPath))
                {
                    return false;
                }

                return File.Exists(BarrageXmlPath);
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        #endregion
    }
}
