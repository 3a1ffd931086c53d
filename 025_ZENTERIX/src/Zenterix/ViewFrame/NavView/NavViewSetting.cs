/*
 * Holds four navigation-panel flags in one process-wide, lazily created instance and keeps them
 * between runs. The flags are serialized as Jce integer fields with tags 0 to 3 (1 for true, 0 for
 * false). The bytes are Base64-encoded and stored as the text of a SettingInfo element under the
 * root of an XML file in the user's roaming application-data folder. The constructor works out the
 * path and loads any saved values. Changes reach disk only when SaveSettingsToFile is called. Read
 * and write errors are swallowed, and the in-memory values keep their defaults or last
 * assignments.
 */
using System;
using System.IO;
using System.Xml;
using Wup.Jce;


namespace Zenterix.ViewFrame.NavView
{
    class NavViewSetting : JceStruct
    {

        /// <summary>
        /// Created on first call; because the constructor reads the saved file, that first call
        /// does disk I/O.
        /// </summary>
        private static NavViewSetting _instance = null;
        public static NavViewSetting Instance()
        {
            return _instance ?? (_instance = new NavViewSetting());
        }
        /// <summary>
        /// 是否展开导航菜单
        /// </summary>
        public bool bSubscribeExpend { get; set; } = true;
        /// <summary>
        /// 是否展开历史记录
        /// </summary>
        public bool bHistoryExpend { get; set; }
        /// <summary>
        /// 是否在直播间里显示导航菜单
        /// </summary>
        public bool bShowNavViewInWatchFarme { get; set; } = true;
        /// <summary>
        /// 是否是首次使用，是 -> 查询是否自动登录，是 -> 默认展开订阅列表，
        /// 否 -> 默认不展开；未收到回复时等待 LoginServerHasInit 消息，再判断是否需要展开
        /// </summary>
        public bool bIsFirstUse { get; set; } = true;

        /// <summary>
        /// Each local starts at the matching property's default and is passed to Read as not
        /// required, so a missing tag keeps that default. Any stored value other than 1 reads as
        /// false; for example, a stored 2 gives false. All properties are assigned only after all
        /// four reads, so a read that throws changes none of them.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            int subscribeExpend = 1;
            int historyExpend = 0;
            int showNavView = 1;
            int isFirstUse = 1;
            subscribeExpend = _is.Read(subscribeExpend, 0, false);
            historyExpend = _is.Read(historyExpend, 1, false);
            showNavView = _is.Read(showNavView, 2, false);
            isFirstUse = _is.Read(isFirstUse, 3, false);
            bSubscribeExpend = subscribeExpend == 1;
            bHistoryExpend = historyExpend == 1;
            bShowNavViewInWatchFarme = showNavView == 1;
            bIsFirstUse = isFirstUse == 1;
        }

        /// <summary>
        /// Tags and their order must match ReadFrom. Renumbering a tag would make files saved
        /// earlier decode into the wrong flags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            int subscribeExpend = bSubscribeExpend ? 1 : 0;
            int historyExpend = bHistoryExpend ? 1 : 0;
            int showNavView = bShowNavViewInWatchFarme ? 1 : 0;
            int isFirstUse = bIsFirstUse ? 1 : 0;
            _os.Write(subscribeExpend, 0);
            _os.Write(historyExpend, 1);
            _os.Write(showNavView, 2);
            _os.Write(isFirstUse, 3);
        }

        #region 序列化

        /// <summary>
        /// Stays empty if the folder cannot be resolved or created, which turns SaveSettingsToFile
        /// into a no-op and makes loading report no file.
        /// </summary>
        private string sXmlFilePath = "";

        public NavViewSetting()
        {
            Initialize();
        }

        /// <summary>
        /// The path must be set before reading. Any failure, such as text that is not valid Base64,
        /// leaves the property initializers' defaults in place.
        /// </summary>
        private void Initialize()
        {
            _InitXmlPath();
            try
            {
                string config = "";
                if (ReadXmlFile(ref config))
                {
                    JceInputStream _is = new JceInputStream(Convert.FromBase64String(config));
                    ReadFrom(_is);
                }
            }
            catch (Exception)
            {
            }
        }
        private void _InitXmlPath()
        {
            try
            {
                // The folder is created up front so that a later save can write the file directly.
                string strFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
                if (!Directory.Exists(strFolderPath))
                {
                    Directory.CreateDirectory(strFolderPath);
                }
                sXmlFilePath = strFolderPath + @"\LocalNavViewSetting.xml";
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Rewrites the whole file: the current flags are serialized, any existing file is deleted,
        /// and a new document with an XML declaration, a Root element and one SettingInfo text node
        /// is saved in its place.
        /// </summary>
        public void SaveSettingsToFile()
        {
            if (sXmlFilePath.Length <= 0)
                return;
            try
            {

                JceOutputStream _os = new JceOutputStream();
                WriteTo(_os);
                string config = Convert.ToBase64String(_os.toByteArray());

                if (config == null || config.Length == 0)
                {
                    return;
                }

                if (IsXmlFileExist())
                {
                    File.Delete(sXmlFilePath);
                }

                XmlDocument doc = new XmlDocument();

                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(xmldecl);

                XmlElement root = doc.CreateElement("Root");
                doc.AppendChild(root);

                XmlElement ele = doc.CreateElement("SettingInfo");
                XmlText txt = doc.CreateTextNode(config);
                ele.AppendChild(txt);
                root.AppendChild(ele);


                doc.Save(sXmlFilePath);

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns true only when the file loads and the first SettingInfo child of the root has
        /// non-empty text; other elements are ignored. A parse error yields false, with config
        /// cleared.
        /// </summary>
        private bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                if (!IsXmlFileExist())
                    return false;

                XmlDocument doc = new XmlDocument();
                // A null resolver stops the loader from fetching external DTDs or entities that
                // the file refers to.
                doc.XmlResolver = null;
                doc.Load(sXmlFilePath);

                XmlElement root = doc.DocumentElement;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "SettingInfo")
                    {
                        config = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                config = "";
                return false;
            }

            return config != null && config.Length > 0;
        }

        /// <summary>
        /// An empty or null path counts as no file, and an exception from the existence check also
        /// gives false.
        /// </summary>
        private bool IsXmlFileExist()
        {
            try
            {
                if (sXmlFilePath == null || sXmlFilePath.Length == 0)
                    return false;
                return File.Exists(sXmlFilePath);
            }
            catch (Exception)
            { }
            return false;
        }

        #endregion

    }
}
