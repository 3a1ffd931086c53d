/*
 * Keeps local login settings in an XML file in the user's application data folder. The constructor
 * builds the path and creates the folder. InitializeLoginSetting reads the LoginInfo text, decodes
 * it from Base64 and fills a LocalLoginModule through a Jce stream. SaveToXmlFile rewrites the
 * file around a given Base64 string. Failures are swallowed and reported as a false result.
 */
namespace Zenterix.Login.xml
{
    using Zenterix.Login.LocalProtocol;
    using System;
    using System.Collections.ObjectModel;
    using System.Configuration;
    using System.IO;
    using System.Xml;
    using Wup.Jce;

    internal class XmlFunc
    {
        /// <summary>
        /// Stays empty if building the path fails, and IsXmlFileExist treats an empty path as no
        /// file.
        /// </summary>
        private string LoginXmlPath = "";

        internal XmlFunc()
        {
            try
            {
                // LoginSetting is set first, so it is non-null even if the path steps below throw.
                this.LoginSetting = new LocalLoginModule();
                this.LoginXmlPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                this.LoginXmlPath = Path.Combine(this.LoginXmlPath, @"ZenterixPc\Setting");
                if (!Directory.Exists(this.LoginXmlPath))
                {
                    Directory.CreateDirectory(this.LoginXmlPath);
                }
                // The final path is AppData\ZenterixPc\Setting\LocalLoginSetting.xml.
                this.LoginXmlPath = this.LoginXmlPath + @"\LocalLoginSetting.xml";
            }
            catch (Exception)
            {
            }
        }

        internal bool InitializeLoginSetting()
        {
            try
            {
                string config = "";
                if (this.ReadXmlFile(ref config))
                {
                    // Invalid Base64 makes FromBase64String throw, and the catch turns that into a
                    // false result.
                    JceInputStream jis = new JceInputStream(Convert.FromBase64String(config));
                    this.LoginSetting = new LocalLoginModule();
                    this.LoginSetting.ReadFrom(jis);
                    // When the stream held no items, vItems becomes an empty collection so callers
                    // can enumerate it.
                    if (this.LoginSetting.vItems == null)
                    {
                        this.LoginSetting.vItems = new ObservableCollection<LocalLoginRecord>();
                    }
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                if ((this.LoginXmlPath != null) && (this.LoginXmlPath.Length != 0))
                {
                    return File.Exists(this.LoginXmlPath);
                }
                return false;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public LocalLoginModule LoginSetting { get; set; }

        private bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                if (!this.IsXmlFileExist())
                {
                    return false;
                }
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops the document from resolving external entities or DTDs
                // while loading.
                doc.XmlResolver = null;
                doc.Load(this.LoginXmlPath);
                // Only the first LoginInfo child of the root is used, and nested elements are not
                // searched.
                foreach (XmlNode node1 in doc.DocumentElement.ChildNodes)
                {
                    if (node1.Name == "LoginInfo")
                    {
                        config = node1.InnerText;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                config = "";
                return false;
            }
            // An empty LoginInfo counts as no data, so the result is false.
            return ((config != null) && (config.Length > 0));
        }

        internal bool SaveToXmlFile(string LoginBase64)
        {
            try
            {
                // A null or empty string writes nothing and leaves any existing file in place.
                if ((LoginBase64 == null) || (LoginBase64.Length == 0))
                {
                    return false;
                }
                if (this.IsXmlFileExist())
                {
                    // The old file is deleted before writing, so if Save then fails, the previous
                    // settings are gone and the method returns false.
                    File.Delete(this.LoginXmlPath);
                }
                XmlDocument doc = new XmlDocument();
                // This builds a declaration, then Root, then one LoginInfo text node, which is the
                // shape ReadXmlFile looks for.
                XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(declaration);
                XmlElement element1 = doc.CreateElement("Root");
                doc.AppendChild(element1);
                XmlElement element2 = doc.CreateElement("LoginInfo");
                XmlText text1 = doc.CreateTextNode(LoginBase64);
                element2.AppendChild(text1);
                element1.AppendChild(element2);
                doc.Save(this.LoginXmlPath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
