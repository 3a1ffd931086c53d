/*
 * Holds the navigation-bar settings as one lazily created object that survives restarts. The
 * constructor builds the path to LocalNavViewSetting.xml under the roaming application-data
 * folder. If that file has a non-empty SettingInfo element, the constructor Base64-decodes it and
 * reads the fields from a Jce stream. SaveSettingsToFile reverses this: it Jce-encodes the fields,
 * Base64-encodes the bytes, and rewrites the file with one Root/SettingInfo element. File and
 * decode errors are swallowed, so a missing file or bad Base64 leaves the property defaults in
 * place.
 */
using System;
using System.Windows;
using Wup.Jce;
using System.Xml;
using System.IO;

namespace Zenterix.NavContainer
{
    /// <summary>
    /// 导航栏配置文件
    /// </summary>
    class NavViewSetting : JceStruct
    {
        private static NavViewSetting _instance = null;
        public static NavViewSetting Instance()
        {
            // The constructor is also public, so a separate new NavViewSetting() loads the file
            // again on its own, apart from the instance returned here.
            return _instance ?? (_instance = new NavViewSetting());
        }

        public NavViewSetting()
        {
            this.Initialize();
        }
        /// <summary>
        /// These initial values hold when no file is read; ReadFrom's local ints start at the
        /// matching 1/0 values for the same reason.
        /// </summary>
        public bool bSubscribeExpend { set; get; } = true;
        public bool bHistoryExpend { set; get; }
        public bool bShowNavViewInWatchFarme { set; get; } = true;
        public bool bIsFirstUse { set; get; } = true;
        public Zenterix.NavContainer.NavCfg.NavViewCfg NavViewGameCfg { set; get; }
        public string sNavGameListCfgDataMd5 { set; get; } = "";

        /// <summary>
        /// Booleans are stored as ints at tags 0–3, with 1 meaning true; any other stored number,
        /// such as 2, reads back as false.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            int iSubscribeExpend = 1;
            int iHistoryExpend = 0;
            int iShowNavViewInWatchFarme = 1;
            int iIsFirstUse = 1;
            // The current local value is passed to Read and is what comes back when tag 0 is
            // absent, so an old file without this tag keeps the default.
            iSubscribeExpend = _is.Read(iSubscribeExpend, 0, false);
            iHistoryExpend = _is.Read(iHistoryExpend, 1, false);
            iShowNavViewInWatchFarme = _is.Read(iShowNavViewInWatchFarme, 2, false);
            iIsFirstUse = _is.Read(iIsFirstUse, 3, false);
            // Tag 4 holds the MD5 string for the game-list data, and tag 5 holds the nested
            // game-list config.
            this.sNavGameListCfgDataMd5 = _is.Read(this.sNavGameListCfgDataMd5, 4, false);
            this.NavViewGameCfg = (Zenterix.NavContainer.NavCfg.NavViewCfg)_is.Read<Zenterix.NavContainer.NavCfg.NavViewCfg>(this.NavViewGameCfg, 5, false);
            this.bSubscribeExpend = iSubscribeExpend == 1;
            this.bHistoryExpend = iHistoryExpend == 1;
            this.bShowNavViewInWatchFarme = iShowNavViewInWatchFarme == 1;
            this.bIsFirstUse = iIsFirstUse == 1;
        }

        /// <summary>
        /// Tags must stay the same as in ReadFrom; renumbering one would make files that are
        /// already saved load that field from the wrong slot.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            int iSubscribeExpend = this.bSubscribeExpend ? 1 : 0;
            int iHistoryExpend = this.bHistoryExpend ? 1 : 0;
            int iShowNavViewInWatchFarme = this.bShowNavViewInWatchFarme ? 1 : 0;
            int iIsFirstUse = this.bIsFirstUse ? 1 : 0;
            _os.Write(iSubscribeExpend, 0);
            _os.Write(iHistoryExpend, 1);
            _os.Write(iShowNavViewInWatchFarme, 2);
            _os.Write(iIsFirstUse, 3);
            _os.Write(this.sNavGameListCfgDataMd5, 4, false);
            _os.Write((JceStruct)this.NavViewGameCfg, 5);
        }

        #region 本地设置文件
        /// <summary>
        /// Stays empty if _InitXmlPath fails; an empty path makes SaveSettingsToFile return at once
        /// and IsXmlFileExist report false.
        /// </summary>
        private string sXmlFilePath = "";
        /// <summary>
        /// 初始化xml文件路径
        /// </summary>
        private void _InitXmlPath()
        {
            try
            {
                // Resolves to the roaming ApplicationData folder plus ZenterixPc\Setting, and
                // creates that folder if it is missing.
                string xmlFileFolder = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(xmlFileFolder))
                {
                    Directory.CreateDirectory(xmlFileFolder);
                }
                this.sXmlFilePath = xmlFileFolder + "\\LocalNavViewSetting.xml";
            }
            catch (System.Exception e)
            {
            	
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // The path has to be set before ReadXmlFile runs, because that method checks for the
            // file at this path.
            this._InitXmlPath();
            try
            {
                string settingConfig = "";
                //读xml文件
                if (this.ReadXmlFile(ref settingConfig))
                {
                    // The SettingInfo text is Base64 that SaveSettingsToFile produced from a Jce
                    // stream; invalid Base64 throws here and is swallowed before ReadFrom runs.
                    JceInputStream js = new JceInputStream(Convert.FromBase64String(settingConfig));
                    this.ReadFrom(js);
                }
            }
            catch (Exception e)
            {
            }
        }

         /// <summary>
        /// 重新整理保存setting到配置文件中去
        /// </summary>
        public void SaveSettingsToFile()
        {
            if (this.sXmlFilePath.Length <= 0)
                return;
            try
            {
                JceOutputStream os = new JceOutputStream();
                this.WriteTo(os);

                string jsonStr = Convert.ToBase64String(os.toByteArray());
                // Convert.ToBase64String never returns null; this is empty only when WriteTo
                // produced no bytes.
                if (jsonStr == null || jsonStr.Length == 0)
                    return;

                if (this.IsXmlFileExist())
                {
                    // The old file is deleted before the new one is saved; if Save then throws,
                    // the exception is swallowed, no file remains, and the next start uses
                    // defaults.
                    File.Delete(this.sXmlFilePath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                //指令部分,版本和编码方式说明
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmldecl);

                //总根节点
                XmlElement xmlNodeRoot = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(xmlNodeRoot);

                //配置仓库
                XmlElement xmlNodeSetingInfo = xmlDoc.CreateElement("SettingInfo");
                XmlText newsSettingInfo = xmlDoc.CreateTextNode(jsonStr);
                xmlNodeSetingInfo.AppendChild(newsSettingInfo);

                xmlNodeRoot.AppendChild(xmlNodeSetingInfo);

                // Writes an XML declaration, then <Root><SettingInfo>base64</SettingInfo></Root>,
                // which is the shape ReadXmlFile expects.
                xmlDoc.Save(this.sXmlFilePath);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 读取xml文件的配置信息
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        private bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";

                if (!IsXmlFileExist())
                {
                    return false;
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(sXmlFilePath);
                // Only the direct children of the root are searched, and the first SettingInfo
                // element found is used.
                XmlNodeList nodeListXmlFile = xmlDoc.DocumentElement.ChildNodes;
                foreach (XmlNode config_node in nodeListXmlFile)
                {
                    if (config_node.Name == "SettingInfo")
                    {
                        config = config_node.InnerText;
                        break;
                    }
                }
            }
            catch (System.Exception)
            {
                // Any load or parse error gives false with an empty config, so the caller keeps
                // its defaults.
                config = "";
                return false;
            }

            // True only when a SettingInfo element with non-empty text was found; an empty element
            // counts as no file.
            return (config != null && config.Length > 0);
        }

        /// <summary>
        /// 判断xml文件是否存在
        /// </summary>
        private bool IsXmlFileExist()
        {
            try
            {
                if (sXmlFilePath == null || sXmlFilePath.Length == 0)
                {
                    return false;
                }

                return File.Exists(sXmlFilePath);
            }
            catch (System.Exception)
            {
            }

            return false;
        }  

        #endregion 本地设置文件
    }  
}
