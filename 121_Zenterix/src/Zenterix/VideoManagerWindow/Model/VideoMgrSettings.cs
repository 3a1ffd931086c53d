/*
 * Keeps the video manager's user preferences in a lazily created singleton that loads itself when
 * constructed. The constructor first builds the path
 * %APPDATA%\ZenterixPc\Setting\LocalVideoMgrSetting.xml, then reads its SettingInfo element,
 * Base64-decodes it and passes the bytes to the Jce ReadFrom. SaveSettingsToFile does the reverse:
 * WriteTo, then Base64, then a fresh XML file. ReadFrom and WriteTo must use the same tag numbers,
 * 0 to 4. Every failure is swallowed, so a missing or unreadable file leaves the property defaults
 * in place.
 */
using System;
using System.Windows;
using Wup.Jce;
using BelvaTra;
using System.Security.Cryptography;
using System.Xml;
using System.IO;

namespace Zenterix.VideoManagerWindow.Model
{
    class VideoMgrSettings : JceStruct
    {
        static private VideoMgrSettings _instance = null;
        /// <summary>
        /// Built on the first call and reused afterwards; the constructor is public, so any other
        /// instance reloads the file on its own.
        /// </summary>
        static public VideoMgrSettings Instance()
        {
            return _instance ?? (_instance = new VideoMgrSettings());
        }

        /// <summary>
        /// These initializers are the values used when no file exists, and they are passed as
        /// fallbacks in ReadFrom.
        /// </summary>
        public int iMaxUploadFileCount { get; set; } = 5;
        public bool bRemindMeWhenHasLoadingFile { get; set; } = true;
        public bool bRemindMeOnCloseEditWindow { get; set; } = true;
        public bool bRemindMeOnUploadFileFinish { get; set; } = true;
        public bool bShowHelpRedPoint { get; set; } = true;
        /// <summary>
        /// Stays empty if _InitXmlPath fails; IsXmlFileExist then returns false, so loading is
        /// skipped and the save path throws inside its own catch.
        /// </summary>
        string sXmlFilePath = "";

        public VideoMgrSettings():base()
        {
            _Initialize();
        }

        void _InitXmlPath()
        {
            try
            {
                String configDir = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(configDir)) Directory.CreateDirectory(configDir);
                sXmlFilePath = configDir + "\\LocalVideoMgrSetting.xml";
            }
            catch (Exception)
            {

            }
        }

        void _Initialize()
        {
            // Must run before ReadXmlFile, because the path is empty until it does.
            _InitXmlPath();
            try
            {
                string configstr = "";
                if (ReadXmlFile(ref configstr))
                {
                    // Invalid Base64 or a bad stream throws into the catch. Fields already
                    // assigned by ReadFrom before the failure keep their new values, and the rest
                    // keep their defaults.
                    JceInputStream jis = new JceInputStream(System.Convert.FromBase64String(configstr));
                    ReadFrom(jis);
                }
            }
            catch (Exception ex)
            {

            }
        }

        bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                if (!IsXmlFileExist()) return false;
                XmlDocument xmldoc;
                xmldoc = new XmlDocument();
                xmldoc.Load(sXmlFilePath);
                // Only the first SettingInfo child of the root is used. A document without a root
                // element throws, and the method returns false.
                foreach (XmlNode xmlnode in xmldoc.DocumentElement.ChildNodes)
                {
                    if (xmlnode.Name == "SettingInfo") { config = xmlnode.InnerText; break; }
                }
            }
            catch (Exception)
            {
                config = "";
                return false;
            }
            // An empty element text returns false, so the caller skips decoding.
            return config?.Length > 0;
        }
        public void SaveSettingsToFile()
        {
            try
            {
                JceOutputStream jos = new JceOutputStream();
                WriteTo(jos);
                string content = System.Convert.ToBase64String(jos.toByteArray());
                if (content is null || content.Length == 0) return;
                // The old file is deleted before the new one is built, so if a later step throws,
                // no file is left and the next load uses defaults.
                if (IsXmlFileExist()) File.Delete(sXmlFilePath);
                XmlDocument doc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(xmldecl);
                XmlElement root = doc.CreateElement("Root");
                doc.AppendChild(root);
                XmlElement Setting = doc.CreateElement("SettingInfo");
                // The node holds the Base64 text that ReadXmlFile reads back through InnerText.
                XmlText jsonStr = doc.CreateTextNode(content);
                Setting.AppendChild(jsonStr);
                root.AppendChild(Setting);
                doc.Save(sXmlFilePath);
            }
            catch (Exception)
            {

            }
        }

        bool IsXmlFileExist()
        {
            try
            {
                if (sXmlFilePath is null || sXmlFilePath.Length == 0) return false;
                else return File.Exists(sXmlFilePath);
            }
            catch (Exception)
            {

            }
            return false;
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Start at 1 so a tag missing from the stream decodes as true, matching the property
            // defaults.
            int f_bRemindMeWhenHasLoadingFile = 1;
            int f_bRemindMeOnCloseEditWindow = 1;
            int f_bRemindMeOnUploadFileFinish = 1;
            int f_bShowHelpRedPoint = 1;

            iMaxUploadFileCount = _is.Read(iMaxUploadFileCount, 0, false);
            f_bRemindMeWhenHasLoadingFile = _is.Read(f_bRemindMeWhenHasLoadingFile, 1, false);
            f_bRemindMeOnCloseEditWindow = _is.Read(f_bRemindMeOnCloseEditWindow, 2, false);
            f_bRemindMeOnUploadFileFinish = _is.Read(f_bRemindMeOnUploadFileFinish, 3, false);
            f_bShowHelpRedPoint = _is.Read(f_bShowHelpRedPoint, 4, false);

            // Only 1 maps to true; any other stored number, for example 2, becomes false.
            bRemindMeWhenHasLoadingFile = f_bRemindMeWhenHasLoadingFile == 1;
            bRemindMeOnCloseEditWindow = f_bRemindMeOnCloseEditWindow == 1;
            bRemindMeOnUploadFileFinish = f_bRemindMeOnUploadFileFinish == 1;
            bShowHelpRedPoint = f_bShowHelpRedPoint == 1;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Bools are stored as the ints 1 and 0 under tags 1 to 4, which are the same tags
            // ReadFrom reads.
            int f_bRemindMeWhenHasLoadingFile = bRemindMeWhenHasLoadingFile ? 1 : 0;
            int f_bRemindMeOnCloseEditWindow = bRemindMeOnCloseEditWindow ? 1 : 0;
            int f_bRemindMeOnUploadFileFinish = bRemindMeOnUploadFileFinish ? 1 : 0;
            int f_bShowHelpRedPoint = bShowHelpRedPoint ? 1 : 0;

            _os.Write(iMaxUploadFileCount, 0);
            _os.Write(f_bRemindMeWhenHasLoadingFile, 1);
            _os.Write(f_bRemindMeOnCloseEditWindow, 2);
            _os.Write(f_bRemindMeOnUploadFileFinish, 3);
            _os.Write(f_bShowHelpRedPoint, 4);
        }
    }
}
