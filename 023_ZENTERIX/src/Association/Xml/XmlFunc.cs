/*
 * Keeps one user-defined text setting in an XML file under the user's application data folder. The
 * constructor fixes the file path and creates the folder when needed. InitializeAssociationSetting
 * loads the stored text into UserDefText, and SaveToXmlFile replaces the file with a new value.
 * UserDefText keeps its default whenever no usable value is read, and failures are reported as
 * false rather than thrown.
 */
using System;
using System.IO;
using System.Xml;

namespace Zenterix.Association.Xml
{
    class XmlFunc
    {
        /// <summary>
        /// Stays empty if building the path throws. IsXmlFileExist then reports no file, so reading
        /// returns false.
        /// </summary>
        private string AssociationXmlPath = "";

        public string UserDefText { get; private set; } = "示例";

        internal XmlFunc()
        {
            try
            {
                string tempPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");

                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                // The file is written to %AppData%\ZenterixPc\Setting\LocalAssociationSetting.xml.
                AssociationXmlPath = tempPath + @"\LocalAssociationSetting.xml";

            }
            catch (Exception)
            {
                
            }
        }

        internal bool InitializeAssociationSetting()
        {
            try
            {
                return ReadXmlFile();
            }
            catch (Exception)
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

                System.Xml.XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(AssociationXmlPath);

                System.Xml.XmlElement xmlDECSFileEle = xmlDoc.DocumentElement;

                string readStr = "";
                // Only direct children of the root are scanned. If several are named UserDefText,
                // the last one wins.
                foreach (XmlNode item in xmlDECSFileEle.ChildNodes)
                {
                    if (item.Name == "UserDefText")
                        readStr = item.InnerText;
                }
               
                // A missing or empty element leaves UserDefText unchanged and returns false, the
                // same result as a missing file.
                if (readStr == null || readStr.Length==0)
                {
                    return false;
                }
                UserDefText = readStr;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        internal bool SaveToXmlFile(string defText)
        {
            try
            {
                if (defText == null||defText.Length==0)
                {
                    return false;
                }
                // The property changes before the write, so it keeps the new text even when saving
                // then fails and false is returned.
                UserDefText = defText;

                if (IsXmlFileExist())
                {
                    // The old file is removed first and rebuilt from scratch, holding a Root
                    // element with a single UserDefText child.
                    System.IO.File.Delete(AssociationXmlPath);
                }

                XmlDocument xmlDoc = new XmlDocument();

                XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(dec);

                XmlElement rootEle = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(rootEle);


                XmlElement Name = xmlDoc.CreateElement("UserDefText");
                XmlText NameText = xmlDoc.CreateTextNode(UserDefText);
                Name.AppendChild(NameText);
                rootEle.AppendChild(Name);

                xmlDoc.Save(AssociationXmlPath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                // Guards against the empty path left by a failed constructor.
                if (AssociationXmlPath == null || AssociationXmlPath.Length == 0)
                {
                    return false;
                }
                return File.Exists(AssociationXmlPath);
            }
            catch (Exception )
            {
            }

            return false;
        }
    }
}
