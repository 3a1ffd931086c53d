/*
 * Keeps a locally cached list of games (name, icon, id) together with an MD5 string, stored as
 * Jce-serialized bytes. NewHotGameItem entries sit in the list of NewHotGameCfg, which
 * NewHotGameLocalConfig holds as LocalConfig beside Md5. The single NewHotGameLocalConfig
 * instance, created by Instance(), finds its file path under the roaming application-data folder
 * and loads the file when it is constructed; SaveSettingsToFile later writes the current state
 * back. On disk the whole struct is Base64 text inside a SettingInfo element of a small XML
 * document, so reading and writing must agree on the Jce tag numbers.
 */
namespace Zenterix.ClassContainer.NewHotCfg
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml;

    using Wup.Jce;

    /// <summary>
    /// One game entry; tags 0, 1 and 2 hold the name, icon and id, and WriteTo and ReadFrom must
    /// keep the same tags or saved files no longer decode into the right fields.
    /// </summary>
    public class NewHotGameItem : JceStruct
    {
        private string _sGameName = "";

        private string _sIcon = "";

        private int _iGameId;

        public string sGameName
        {
            get
            {
                return this._sGameName;
            }
            set
            {
                this._sGameName = value;
            }
        }

        public string sIcon
        {
            get
            {
                return this._sIcon;
            }
            set
            {
                this._sIcon = value;
            }
        }

        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGameName, 0, false);
            _os.Write(this.sIcon, 1, false);
            _os.Write(this._iGameId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read passes the current field as the default, and false marks the tag as
            // optional, so a missing tag keeps the existing value ("" for the strings, 0 for the
            // id).
            this.sGameName = _is.Read(this.sGameName, 0, false);
            this.sIcon = _is.Read(this.sIcon, 1, false);
            this.iGameId = _is.Read(this._iGameId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display(this.sGameName, "sGameName");
            __sStatus.Display(this.sIcon, "sIcon");
            __sStatus.Display(this.iGameId, "iGameId");
        }

        public override string ToString()
        {
            // Produces, for example, sGameName="Chess", sIcon="a.png", iGameId="5"; the id is
            // quoted like the strings.
            return string.Format("sGameName=\"{0}\", sIcon=\"{1}\", iGameId=\"{2}\"", this.sGameName, this.sIcon, this.iGameId.ToString());
        }
    }

    public class NewHotGameCfg : JceStruct
    {
        public System.Collections.Generic.List<NewHotGameItem> vGameList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vGameList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vGameList = (System.Collections.Generic.List<NewHotGameItem>)_is.Read(this.vGameList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display<NewHotGameItem>(this.vGameList, "vGameList");
        }

        public override string ToString()
        {
            string str = "";
            // Appends each item's ToString followed by Environment.NewLine, so an empty list gives
            // "" and three items give three lines.
            foreach (var t in this.vGameList)
            {
                str += t.ToString() + Environment.NewLine;
            }

            return str;
        }
    }

    public class NewHotGameLocalConfig : JceStruct
    {
        /// <summary>
        /// Set only by Instance(); the constructor is private, so every caller shares this one
        /// object and its loaded state.
        /// </summary>
        private static NewHotGameLocalConfig _instance;

        /// <summary>
        /// Stays "" until _InitXmlPath succeeds; an empty path makes SaveSettingsToFile return
        /// early and IsXmlFileExist report false.
        /// </summary>
        private string sXmlFilePath = "";

        public NewHotGameCfg LocalConfig { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag 0 holds Md5 and tag 1 the game list; ReadFrom reads the same tags, which is what
            // lets Initialize restore a file written by SaveSettingsToFile.
            _os.Write(this.Md5, 0, false);
            _os.Write(this.LocalConfig, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.Md5 = _is.Read(this.Md5, 0, false);
            this.LocalConfig = (NewHotGameCfg)_is.Read(this.LocalConfig, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display(this.Md5, "Md5");
            __sStatus.Display<NewHotGameCfg>(this.LocalConfig, "LocalConfig");
        }

        public static NewHotGameLocalConfig Instance()
        {
            // The first call builds the instance, which reads the file in its constructor; later
            // calls return the same object.
            return _instance ?? (_instance = new NewHotGameLocalConfig());
        }

        private NewHotGameLocalConfig()
        {
            this.Initialize();
        }

        /// <summary>
        /// Md5 gets its property initializer before the constructor body runs, so it is "" here
        /// unless the file supplies tag 0.
        /// </summary>
        private void Initialize()
        {
            try
            {
                this._InitXmlPath();

                string configValue = "";
                // Only a non-empty SettingInfo text is decoded; Base64 or Jce errors fall into the
                // empty catch, leaving the defaults or whatever fields ReadFrom assigned before
                // failing.
                if (ReadXmlFile(ref configValue))
                {
                    JceInputStream inputStream = new JceInputStream(Convert.FromBase64String(configValue));
                    this.ReadFrom(inputStream);
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void _InitXmlPath()
        {
            try
            {
                // Builds ApplicationData\ZenterixPc\Setting and creates it if absent, so a later
                // save does not fail for want of a directory.
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                this.sXmlFilePath = path + "\\LocalNewHotGameConfig.xml";
            }
            catch (System.Exception)
            {
            }
        }

        public void SaveSettingsToFile()
        {
            // Without a path from _InitXmlPath there is nowhere to write, so nothing is saved.
            if (this.sXmlFilePath.Length <= 0)
            {
                return;
            }

            try
            {
                var stream = new JceOutputStream();
                this.WriteTo(stream);
                // Base64 of an empty byte array is "", which the next check turns into an early
                // return before the old file is touched.
                string value = Convert.ToBase64String(stream.toByteArray());
                if (value == null || value.Length == 0)
                {
                    return;
                }

                // The old file is removed and the whole document is rebuilt: a declaration, a Root
                // element and one SettingInfo element whose text is the Base64 string; ReadXmlFile
                // looks for that same element name.
                if (this.IsXmlFileExist())
                {
                    System.IO.File.Delete(this.sXmlFilePath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlDeclaration);

                XmlElement rootElement = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(rootElement);

                XmlElement sectionElement = xmlDoc.CreateElement("SettingInfo");
                XmlText xmlText = xmlDoc.CreateTextNode(value);
                sectionElement.AppendChild(xmlText);
                rootElement.AppendChild(sectionElement);

                xmlDoc.Save(this.sXmlFilePath);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only when the file exists, parses and has a non-empty SettingInfo child
        /// directly under the root; config is reset to "" first and again on any exception.
        /// </summary>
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
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                doc.XmlResolver = null;
                doc.Load(this.sXmlFilePath);
                XmlNodeList settingList = doc.DocumentElement.ChildNodes;
                // Takes the first matching child and stops; later SettingInfo elements are
                // ignored.
                foreach (XmlNode setting in settingList.Cast<XmlNode>().Where(setting => setting.Name == "SettingInfo"))
                {
                    config = setting.InnerText;
                    break;
                }
            }
            catch (System.Exception)
            {
                config = "";
                return false;
            }

            return config != null && config.Length > 0;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                // A null or empty path means _InitXmlPath did not complete, so there is no file to
                // check.
                if (this.sXmlFilePath == null || this.sXmlFilePath.Length == 0)
                {
                    return false;
                }

                return System.IO.File.Exists(this.sXmlFilePath);
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        public string Md5 { get; set; } = "";
    }
}
