/*
 * Stores five local settings objects, each as a Base64 string inside its own small XML file under
 * the user's roaming application data folder. The constructor creates that folder and builds the
 * five file paths. Each Initialize method reads its file through ReadXmlFile, decodes the Base64
 * text and fills a fresh settings object from a JceInputStream. Each Save method passes an already
 * encoded string, an element name and a path to SaveToXmlFile, and the element name must match the
 * one its Initialize method reads. Errors go to DebugView and come back as false instead of being
 * thrown.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Xml;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.LocalProtocol;
using Zenterix.WatchFrame.ViewModel;
using Wup.Jce;

namespace Zenterix.WatchFrame.xml
{
    class XmlFunc
    {
        #region member veriable
        /// <summary>
        /// Starts as a default object from the constructor and is replaced only when
        /// InitializeMinWinSizeSetting reaches its ReadFrom call.
        /// </summary>
        public LocalMinWindowSize    minWndSize
        {
            get;
            set;
        }
        public LocalShowMiniGuide    ShowMiniGuideCfg
        {
            get;
            set;
        }
        public LocalBarrageSettingInfo BarrageSettingInfoCfg
        {
            get;
            set;
        }
        public LocalMinWindowPosition minWndPosition
        {
            get;
            set;
        }
        public LocalVideoPlayerSetting    videoPlayerSetting
        {
            get;
            set;
        }

        /// <summary>
        /// These stay empty if the constructor throws; IsXmlFileExist then reports false, so reads
        /// fail, and saving to an empty path throws inside SaveToXmlFile and returns false.
        /// </summary>
        private string MinSizeXmlPath = "";
        private string ShowMiniGuidePath = "";
        private string BarrageSettingInfoPath = "";
        private string MinPositionXmlPath = "";
        private string VideoPlayerSettingXmlPath = "";
        #endregion

        #region Initialize & Write
        internal XmlFunc() {
            try {
                minWndSize = new LocalMinWindowSize();
                ShowMiniGuideCfg = new LocalShowMiniGuide();
                minWndPosition = new LocalMinWindowPosition();
                videoPlayerSetting = new LocalVideoPlayerSetting();

                // ApplicationData is the per-user roaming folder, and the settings end up in a
                // Setting subfolder two levels below it.
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Paths are joined with a literal backslash, so they assume Windows path
                // separators.
                ShowMiniGuidePath = path + @"\LocalShowMiniGuide.xml";
                MinSizeXmlPath = path + @"\LocalMinWindowSize.xml";
                BarrageSettingInfoPath = path + @"\LocalBarrageSettingInfo.xml";
                MinPositionXmlPath = path + @"\LocalMinWindowPosition.xml";
                VideoPlayerSettingXmlPath = path + @"\LocalVideoPlayerSetting.xml";
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Returns true only when the file exists, holds a non-empty ShowMiniGuide element, the
        /// text decodes as Base64 and ReadFrom completes. A missing file leaves the current object
        /// untouched, but if ReadFrom throws, the property already holds the new, partly filled
        /// object.
        /// </summary>
        internal bool InitializeShowMiniGuideSetting() {//读配置文件
            try {
                string config = "";
                if (ReadXmlFile(ref config, "ShowMiniGuide", ShowMiniGuidePath)) {
                    // Convert.FromBase64String throws FormatException on malformed text, which the
                    // catch below turns into a false result.
                    JceInputStream _is = new JceInputStream(System.Convert.FromBase64String(config));
                    ShowMiniGuideCfg = new LocalShowMiniGuide();
                    ShowMiniGuideCfg.ReadFrom(_is);
                    return true;
                }
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Same flow as the mini guide read, using the MinSizeInfo element and replacing
        /// minWndSize.
        /// </summary>
        internal bool InitializeMinWinSizeSetting() {//读配置文件
            try {
                string config = "";
                if (ReadXmlFile(ref config, "MinSizeInfo", MinSizeXmlPath)) {
                    JceInputStream _is = new JceInputStream(System.Convert.FromBase64String(config));
                    minWndSize = new LocalMinWindowSize();
                    minWndSize.ReadFrom(_is);
                    return true;
                }
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Same flow, using the BarrageSetting element; BarrageSettingInfoCfg is assigned only
        /// here.
        /// </summary>
        internal bool InitializeBarrageSetting() {//读配置文件
            try {
                string config = "";
                if (ReadXmlFile(ref config, "BarrageSetting", BarrageSettingInfoPath)) {
                    JceInputStream _is = new JceInputStream(System.Convert.FromBase64String(config));
                    BarrageSettingInfoCfg = new LocalBarrageSettingInfo();
                    BarrageSettingInfoCfg.ReadFrom(_is);
                    return true;
                }
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Same flow, using the MinPositionInfo element and replacing minWndPosition.
        /// </summary>
        internal bool InitializeMinWinPositionSetting() {//读配置文件
            try {
                string config = "";
                if (ReadXmlFile(ref config, "MinPositionInfo", MinPositionXmlPath)) {
                    JceInputStream _is = new JceInputStream(System.Convert.FromBase64String(config));
                    minWndPosition = new LocalMinWindowPosition();
                    minWndPosition.ReadFrom(_is);
                    return true;
                }
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Same flow, using the VideoPlayerSetting element and replacing videoPlayerSetting.
        /// </summary>
        internal bool InitializeVideoPlayerSetting() {//读配置文件
            try {
                string config = "";
                if (ReadXmlFile(ref config, "VideoPlayerSetting", VideoPlayerSettingXmlPath)) {
                    JceInputStream _is = new JceInputStream(System.Convert.FromBase64String(config));
                    videoPlayerSetting = new LocalVideoPlayerSetting();
                    videoPlayerSetting.ReadFrom(_is);
                    return true;
                }
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// The caller must already have serialized and Base64 encoded the settings; this wrapper
        /// only picks the element name and file.
        /// </summary>
        internal bool SaveMiniSizeToXmlFile(string minSizeBase64) {
            return SaveToXmlFile(minSizeBase64, "MinSizeInfo", MinSizeXmlPath);
        }
        internal bool SaveShowMiniGuideToXmlFile(string miniGuideBase64) {
            return SaveToXmlFile(miniGuideBase64, "ShowMiniGuide", ShowMiniGuidePath);
        }
        internal bool SaveBarrageSttingToXmlFile(string barrageSettingBase64)
        {
            return SaveToXmlFile(barrageSettingBase64, "BarrageSetting", BarrageSettingInfoPath);
        }
        internal bool SaveMiniPositionToXmlFile(string minPositionBase64) {
            return SaveToXmlFile(minPositionBase64, "MinPositionInfo", MinPositionXmlPath);
        }
        internal bool SaveVideoPlayerSettingToXmlFile(string videoPlayerSettingBase64) {
            return SaveToXmlFile(videoPlayerSettingBase64, "VideoPlayerSetting", VideoPlayerSettingXmlPath);
        }

        /// <summary>
        /// Writes a file of the form
        /// &lt;Root&gt;&lt;MinSizeInfo&gt;text&lt;/MinSizeInfo&gt;&lt;/Root&gt; after a UTF-8
        /// declaration. A null or empty string returns false before the existing file is touched.
        /// </summary>
        internal bool SaveToXmlFile(string sBase64, string xmlNode, string filePath) {
            try
            {
                if (sBase64 == null || sBase64.Length == 0) {
                    return false;
                }
                // The old file is deleted before the new document is built, so if Save later
                // fails, no file is left and the next read returns false.
                if (IsXmlFileExist(filePath))
                {
                    File.Delete(filePath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmlDeclar = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

                // The declaration is appended before the root element, because XmlDocument allows
                // it only as the first node.
                xmlDoc.AppendChild(xmlDeclar);
                XmlElement elemRoot = xmlDoc.CreateElement("Root");

                //创建子节点 
                xmlDoc.AppendChild(elemRoot);
                XmlElement elemSub = xmlDoc.CreateElement(xmlNode);

                // A text node escapes any markup characters, although Base64 output contains none.
                XmlText text = xmlDoc.CreateTextNode(sBase64);
                elemSub.AppendChild(text);

                elemRoot.AppendChild(elemSub);
                //保存到文件
                xmlDoc.Save(filePath);
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Clears config first, so callers get an empty string on every failure path. Only the root
        /// element's direct children are searched, the first one with a matching name wins, and the
        /// root's own name is not checked. The result is true only for non-empty text.
        /// </summary>
        private bool ReadXmlFile(ref string config, string xmlNode, string filePath)
        {
            try
            {
                config = "";
                if (!IsXmlFileExist(filePath))
                {
                    return false;
                }
                else
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the file.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(@filePath);

                    // A file with no root element makes Load throw, and that ends in the catch
                    // below.
                    foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                    {
                        if (node.Name == xmlNode)
                        {
                            config = node.InnerText;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
                config = "";
                return false;
            }

            // A matching element with empty text, or no matching element, both yield false here.
            return  (config != null && config.Length > 0);
        }
        /// <summary>
        /// Returns false for a null or empty path, for a file that is absent, and for any exception
        /// raised while checking.
        /// </summary>
        private bool IsXmlFileExist(string filePath) {
            try {
                if (filePath == null || filePath.Length == 0) {
                    return false;
                }
                if (File.Exists(filePath)) {
                    return true;
                }
            }
            catch (Exception ex) {
                DebugView.WriteLine(ex.Message);
            }
            return false;
        }
        #endregion
    }
}
