/*
 * Lazily created settings object that saves one Jce-serialized dictionary to an XML file under the
 * user's roaming AppData. On construction it builds the file path, creating the folder if needed,
 * and loads any saved data. SaveSettingsToFile writes the current dictionary back. The file holds
 * one Root/SettingInfo element whose text is the Base64 of the Jce bytes. ReadFrom and WriteTo
 * both use tag 1, so saved files and loading stay in step. Load or save failures are swallowed,
 * leaving the dictionary null or the file unchanged.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Wnd.Utils;
using Zenterix.MsgBus;
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Collections.Generic;

namespace Zenterix.RoomInteractive.FansBadge
{
    public class FansViewSetting : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Filled on the first Instance() call; the public constructor can still create separate
        /// copies that share the same file.
        /// </summary>
        private static FansViewSetting _instance;

        /// <summary>
        /// Stays empty if building the path fails, which makes saving a no-op and reading find no
        /// file.
        /// </summary>
        string sXmlFilePath = "";
        public Dictionary<string, Dictionary<Int64, List<Int64>>> dictSuperFansDayTips { get; set; }

        public static FansViewSetting Instance()
        {
            return _instance ?? (_instance = new FansViewSetting());
        }

        public FansViewSetting()
        {
            Initialize();
        }

        private void Initialize()
        {
            // The path must be set before reading, because ReadXmlFile and IsXmlFileExist both
            // rely on it.
            _InitXmlPath();
            try
            {
                string config = "";
                if (this.ReadXmlFile(ref config))
                {
                    // The stored text is Base64; invalid text throws here and the object keeps its
                    // defaults.
                    Wup.Jce.JceInputStream jceIS = new Wup.Jce.JceInputStream(System.Convert.FromBase64String(config));
                    this.ReadFrom(jceIS);
                }
            }
            catch
            {
            }
        }

        public void SaveSettingsToFile()
        {
            if (this.sXmlFilePath.Length <= 0)
            {
                return;
            }
            try
            {
                Wup.Jce.JceOutputStream jceOS = new Wup.Jce.JceOutputStream();
                this.WriteTo(jceOS);
                string pre_settingInfo = System.Convert.ToBase64String(jceOS.toByteArray());
                if (pre_settingInfo == null || pre_settingInfo.Length == 0)
                {
                    return;
                }

                // The old file is removed before the new one is written, so a failed save can
                // leave no file at all.
                if (IsXmlFileExist())
                {
                    System.IO.File.Delete(this.sXmlFilePath);
                }
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(dec);
                XmlElement root = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(root);
                XmlElement tmpSettingInfo = xmlDoc.CreateElement("SettingInfo");
                XmlText tmpSettingInfoValue = xmlDoc.CreateTextNode(pre_settingInfo);
                tmpSettingInfo.AppendChild(tmpSettingInfoValue);
                root.AppendChild(tmpSettingInfo);

                xmlDoc.Save(this.sXmlFilePath);
            }
            catch (System.Exception)
            {
            }
        }

        private void _InitXmlPath()
        {
            try
            {
                // Resolves to <ApplicationData>\ZenterixPc\Setting, and the file name is added
                // below.
                string folder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!System.IO.Directory.Exists(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);
                }
                this.sXmlFilePath = folder + "\\LocalFansSetting.xml";
            }
            catch
            {
            }
        }

        bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                if (!this.IsXmlFileExist())
                {
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(this.sXmlFilePath);
                // Only direct children of the root are searched, and the first SettingInfo wins.
                foreach (XmlNode subNode in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (subNode.Name == "SettingInfo")
                    {
                        config = subNode.InnerText;
                        break;
                    }
                }
            }
            catch (System.Exception)
            {
                config = "";
                return false;
            }
            // True only when a non-empty SettingInfo text was found; a missing file, a missing
            // element or a load error all return false with config set to "".
            return config == null ? false : config.Length > 0;
        }

        bool IsXmlFileExist()
        {
            try
            {
                if (this.sXmlFilePath == null || this.sXmlFilePath.Length == 0)
                {
                    return false;
                }
                return System.IO.File.Exists(this.sXmlFilePath);
            }
            catch
            {
            }
            return false;
        }

        #region Override操作
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reads the dictionary at tag 1, the tag WriteTo uses; the current value is passed to
            // tell the reader the element type.
            dictSuperFansDayTips = (Dictionary<string, Dictionary<long, List<long>>>)_is.Read<System.Collections.Generic.Dictionary<string, Dictionary<long, List<long>>>>(dictSuperFansDayTips, 1, false);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Writes the dictionary under tag 1 as a plain IDictionary.
            _os.Write((global::System.Collections.IDictionary)dictSuperFansDayTips, 1);
        }

        #endregion Override操作
    }
}
