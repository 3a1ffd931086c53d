/*
 * Persisted application settings. GlobalAppSetting loads itself in its constructor from a Base64
 * Jce blob stored in an XML file under the user's roaming application data folder, and
 * SaveSettingsToFile writes it back. Only the IM-window flag and the network timeout pass through
 * ReadFrom/WriteTo, as tags 1 and 2, so every other property starts from its initializer on each
 * load. ServerAppSetting is a separate lazily created holder for one value set at runtime.
 */
using System;
using System.IO;
using System.Xml;
using Zenterix.MessageBus.Setting;
using Wup.Jce;

namespace Zenterix.MessageBus.Setting
{
    #region 全局设置
    public class GlobalAppSetting : JceStruct
    {
        //显示新消息时唤醒小窗
        public bool bShowIMWindowOnReveiveNewMsg { get; set; }

        // 网络请求超时时间
        public int iNetTimeout { get; set; } = 12;

        // 播放器管道大小
        public int iPlayerPipeBufferMaxSize { get; set; } = 1024;




        // 搜弹幕热点区域
        public int iBarrageMarkOption { get; set; }

        public bool bP2PPushEnable { get; set; }=true;

        private static GlobalAppSetting _instance;
        private static object LockInstance = new object();
        /// <summary>
        /// Double-checked lazy creation; because the constructor is public, other instances, each
        /// reading the file again, can also be made.
        /// </summary>
        public static GlobalAppSetting Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new GlobalAppSetting();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// The current values are passed as the read defaults with the not-required flag, so a
        /// missing tag leaves a value as it was. The flag is stored as an int, and any positive
        /// value reads as true.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            int iShowIMWindow = 0;
            iShowIMWindow = _is.Read(iShowIMWindow, 1, false);
            bShowIMWindowOnReveiveNewMsg = iShowIMWindow > 0;
            iNetTimeout = _is.Read(iNetTimeout, 2, false);
        }

        /// <summary>
        /// Must write the same tags that ReadFrom reads; a field added to one needs the same tag in
        /// the other.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            int iShowIMWindow = bShowIMWindowOnReveiveNewMsg ? 1 : 0;
            _os.Write(iShowIMWindow, 1);
            _os.Write(iNetTimeout, 2);
        }

        private string sXmlFilePath = "";           // 配置文件路径
        public GlobalAppSetting()
        {
            Initialize();
        }

        //初始化xml的配置文件参数
        private void Initialize()
        {
            // If the folder could not be created, the path stays empty and the file counts as
            // absent, so the defaults remain.
            _InitXmlPath();
            try
            {
                string config = "";
                if (ReadXmlFile(ref config))
                {
                    // Bad Base64 or stream data throws into the catch below, keeping whatever
                    // values were already set.
                    JceInputStream _is = new JceInputStream(Convert.FromBase64String(config));
                    this.ReadFrom(_is);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Does nothing when the path is empty. The old file is deleted before the new document is
        /// saved, so a failure between the two leaves no file and the next load uses defaults.
        /// </summary>
        public void SaveSettingsToFile()
        {

            if (sXmlFilePath.Length <= 0)
            { return; }

            try
            {
                JceOutputStream _os = new JceOutputStream();
                this.WriteTo(_os);
                string settings = Convert.ToBase64String(_os.toByteArray());
                if (settings == null || settings.Length == 0)
                    return;
                if (IsXmlFileExist())
                {
                    File.Delete(sXmlFilePath);
                }

                XmlDocument xmldoc = new XmlDocument();
                XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmldoc.AppendChild(node);

                // This is the layout ReadXmlFile expects: a Root element whose SettingInfo child
                // holds the Base64 text.
                XmlElement root = xmldoc.CreateElement("Root");
                xmldoc.AppendChild(root);

                XmlElement info = xmldoc.CreateElement("SettingInfo");
                XmlText text = xmldoc.CreateTextNode(settings);
                info.AppendChild(text);
                root.AppendChild(info);

                xmldoc.Save(sXmlFilePath);
            }

            catch (Exception)
            {
            }
        }

        private void _InitXmlPath()
        {
            try
            {
                // Resolves to the ZenterixPc\Setting folder under the roaming application data
                // folder; the path is joined with backslashes.
                string btnConfigFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(btnConfigFolderPath))
                {
                    Directory.CreateDirectory(btnConfigFolderPath);
                }
                sXmlFilePath = btnConfigFolderPath + "\\GlobalAppSetting.xml";
            }
            catch (Exception)
            {
            }
        }

        // 读取配置文件，内容为base64字符串
        private bool ReadXmlFile(ref string config)
        {
            // Returns true only when the file exists, parses, and has a non-empty SettingInfo
            // child directly under the root; the first such child wins. Any load error resets
            // config to "" and returns false.
            try
            {
                config = "";
                if (!IsXmlFileExist())
                    return false;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(sXmlFilePath);
                foreach (XmlNode xmln in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (xmln.Name == "SettingInfo")
                    {
                        config = xmln.InnerText;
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

        private bool IsXmlFileExist()
        {
            // False for an empty path or on any error from the file check.
            try
            {
                if (sXmlFilePath == null || sXmlFilePath.Length == 0)
                {
                    return false;
                }

                return File.Exists(sXmlFilePath);
            }
            catch
            {
            }
            return false;
        }
    }
    #endregion

    #region 服务器下发设置
    /// <summary>
    /// Holds values set at runtime and never read from or written to disk; Instance() uses the same
    /// double-checked pattern as GlobalAppSetting.
    /// </summary>
    public class ServerAppSetting
    {
        private static ServerAppSetting _instance;
        private static object LockInstance = new object();
        public static ServerAppSetting Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new ServerAppSetting();
                    }
                }
            }
            return _instance;
        }
        public int iPlayerRememberFieldIndex { get; set; } = -1;
    }
    #endregion
}
