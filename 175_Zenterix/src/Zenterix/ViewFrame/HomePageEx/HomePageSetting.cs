/*
 * Keeps the home page's settings in one shared instance: the last selected tag, a list of custom
 * game tags, video volume, P2P options and the start-up play flag. Initialize builds three file
 * paths under the user's application data folder and fills the instance from up to three XML
 * files. Each file holds a Base64 string of JCE-encoded bytes in a named child of the root
 * element, which is decoded by one of the nested structs. SaveSettingsToFile writes only the first
 * of these files back, using the same root and child shape that ReadXmlFile expects. Callers must
 * run Initialize before SaveSettingsToFile, because saving does nothing while the main file path
 * is still empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Wup.Jce;

namespace Zenterix.ViewFrame.HomePageEx
{
    /// <summary>
    /// Singleton settings record that is also its own JCE struct, so the fields encoded by WriteTo
    /// are exactly what ReadFrom restores from the home page settings file.
    /// </summary>
    internal class HomePageSetting : JceStruct
    {
        public List<CustomGameTagItemInfo> vCustomTagList { get; set; }
        public int iLastSelTagType { get; set; }
        public int iLastSelTagGameId { get; set; }
        private int iCfgVersion { get; set; }

        /// <summary>
        /// Each field is read by its tag number (0 to 7), with the current value passed in as the
        /// fallback. These tags must stay the same as in WriteTo, because a saved byte stream is
        /// decoded by tag and not by position.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            vCustomTagList = (List<CustomGameTagItemInfo>)_is.Read(vCustomTagList, 0, false);
            iLastSelTagType = _is.Read(iLastSelTagType, 1, false);
            iLastSelTagGameId = _is.Read(iLastSelTagGameId, 2, false);
            videoVolume = _is.Read(videoVolume, 3, false);
            oldvideoVolume = _is.Read(oldvideoVolume, 4, false);
            iCfgVersion = _is.Read(iCfgVersion, 5, false);
            sUseP2PPercentage = _is.Read(sUseP2PPercentage, 6, false);
            iUseP2PPlayer = _is.Read(iUseP2PPlayer, 7, false);
        }

        /// <summary>
        /// Writes tags 0 to 7 in the same order as ReadFrom. Only these eight fields persist;
        /// iVideoQualitySetting and bPlayVideoOnStartUp come from the other two files and are never
        /// written here.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vCustomTagList, 0);
            _os.Write(iLastSelTagType, 1);
            _os.Write(iLastSelTagGameId, 2);
            _os.Write(videoVolume, 3);
            _os.Write(oldvideoVolume, 4);
            _os.Write(iCfgVersion, 5);
            _os.Write(sUseP2PPercentage, 6, false);
            _os.Write(iUseP2PPlayer, 7);
        }

        private static HomePageSetting _instance;

        private static readonly object objLock = new object();

        /// <summary>
        /// Lazily creates the single instance with double-checked locking. The outer null check
        /// skips the lock once the instance exists, and the inner check stops two threads that both
        /// passed the outer check from each creating one. It does not load anything, so callers
        /// still have to call Initialize.
        /// </summary>
        public static HomePageSetting Instance()
        {
            try
            {
                if (_instance == null)
                {
                    lock (objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new HomePageSetting();
                        }
                    }
                }
            }
            catch { }
            return _instance;
        }


        /// <summary>
        /// The three files are read one after another. Any exception, such as bad Base64, is caught
        /// once around all of them, so the steps after the failure are skipped.
        /// </summary>
        public void Initialize()
        {
            _InitXmlPath();
            try
            {
                string config = "";
                // If the main file is missing, has no SettingInfo node, or that node is empty,
                // ReadXmlFile returns false and the built-in tag list is used instead.
                if (ReadXmlFile(ref config, "SettingInfo", sXmlFilePath))
                {
                    JceInputStream jisf = new JceInputStream(Convert.FromBase64String(config));
                    ReadFrom(jisf);
                }
                else {
                    InitDefaultData();
                }

                string videoconfig = "";
                if (ReadXmlFile(ref videoconfig, "VideoPlayerSetting", sXmlPlayerSettingFilePath))
                {
                    JceInputStream jisf = new JceInputStream(Convert.FromBase64String(videoconfig));
                    // Only the quality setting is copied from the player settings file. The volume
                    // in this class comes from tag 3 of the main file.
                    LocalVideoPlayerSetting settings = new LocalVideoPlayerSetting();
                    settings.ReadFrom(jisf);
                    iVideoQualitySetting = settings.iVideoQualitySetting;
                }

                string appconfig = "";
                // This file also uses a node named SettingInfo, but it is a separate file decoded
                // with a different struct.
                if (ReadXmlFile(ref appconfig, "SettingInfo", sXmlStartUpSettingFilePath))
                {
                    JceInputStream jisf = new JceInputStream(Convert.FromBase64String(appconfig));
                    LocalSettingInfo settings = new LocalSettingInfo();
                    settings.ReadFrom(jisf);

                    bPlayVideoOnStartUp = settings.bHomePagePlayVideoOnStartUp;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the folder path and creates the folder if it is missing. If this throws, all
        /// three paths stay empty, so reads find no file and SaveSettingsToFile returns early.
        /// </summary>
        private void _InitXmlPath()
        {
            try
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                sXmlFilePath = path + @"\LocalHomePageExSetting.xml";
                sXmlPlayerSettingFilePath = path + @"\LocalVideoPlayerSetting.xml";
                sXmlStartUpSettingFilePath = path + @"\LocalAppSetting.xml";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Serializes the current fields to JCE bytes, then to Base64, and writes them as
        /// Root/SettingInfo text, which is the shape ReadXmlFile looks for.
        /// </summary>
        public void SaveSettingsToFile()
        {
            if (sXmlFilePath.Length <= 0)
            {
                return;
            }

            try
            {
                JceOutputStream joss = new JceOutputStream();
                this.WriteTo(joss);
                string config = Convert.ToBase64String(joss.toByteArray());
                if (config == null || config.Length == 0)
                {
                    return;
                }

                // The old file is deleted before the new document is built and saved.
                if (IsXmlFileExist(sXmlFilePath))
                {
                    File.Delete(sXmlFilePath);
                }

                XmlDocument xdoc = new XmlDocument();
                XmlDeclaration dec = xdoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xdoc.AppendChild(dec);
                XmlElement root = xdoc.CreateElement("Root");
                xdoc.AppendChild(root);

                XmlElement setting = xdoc.CreateElement("SettingInfo");
                XmlText text = xdoc.CreateTextNode(config);
                setting.AppendChild(text);
                root.AppendChild(setting);
                xdoc.Save(sXmlFilePath);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Looks only at the direct children of the document element and takes the first one whose
        /// name matches. Returns true only when that node's text is non-empty, so an empty node
        /// counts the same as a missing file. A load or parse error resets config to empty and
        /// returns false.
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
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(filePath);
                foreach (XmlNode item in xdoc.DocumentElement.ChildNodes)
                {
                    if (item.Name == xmlNode)
                    {
                        config = item.InnerText;
                        break;
                    }
                }
            }
            catch
            {
                config = "";
                return false;
            }
            return (config != null && config.Length > 0);
        }

        /// <summary>
        /// An empty or null path returns false without touching the file system. This is how unset
        /// paths from a failed _InitXmlPath are handled.
        /// </summary>
        private bool IsXmlFileExist(string filePath)
        {
            try
            {
                if (filePath == null || filePath.Length == 0)
                {
                    return false;
                }
                return File.Exists(filePath);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Used only when no saved main settings exist. It sets the selected tag type and game id
        /// and builds thirteen tags in display order. The default selected id 2135 is also the
        /// iGameID of the fourth tag.
        /// </summary>
        private void InitDefaultData() {

            iLastSelTagGameId = 2135;
            iLastSelTagType = 4;
            vCustomTagList = new List<CustomGameTagItemInfo>();

            var tag1 = new CustomGameTagItemInfo();
            tag1.iGameID = 1;
            tag1.sName = "英雄联盟";
            vCustomTagList.Add(tag1);

            var tag2 = new CustomGameTagItemInfo();
            tag2.iGameID = 2793;
            tag2.sName = "绝地求生";
            vCustomTagList.Add(tag2);

            var tag3 = new CustomGameTagItemInfo();
            tag3.iGameID = 4079;
            tag3.sName = "交友";
            vCustomTagList.Add(tag3);

            var tag4 = new CustomGameTagItemInfo();
            tag4.iGameID = 2135;
            tag4.sName = "一起看";
            vCustomTagList.Add(tag4);

            var tag5 = new CustomGameTagItemInfo();
            tag5.iGameID = 2336;
            tag5.sName = "王者荣耀";
            vCustomTagList.Add(tag5);

            var tag6 = new CustomGameTagItemInfo();
            tag6.iGameID = 3203;
            tag6.sName = "和平精英";
            vCustomTagList.Add(tag6);

            var tag7 = new CustomGameTagItemInfo();
            tag7.iGameID = 1663;
            tag7.sName = "星秀";
            vCustomTagList.Add(tag7);

            var tag8 = new CustomGameTagItemInfo();
            tag8.iGameID = 2165;
            tag8.sName = "户外";
            vCustomTagList.Add(tag8);

            var tag9 = new CustomGameTagItemInfo();
            tag9.iGameID = 2752;
            tag9.sName = "美食";
            vCustomTagList.Add(tag9);

            var tag10 = new CustomGameTagItemInfo();
            tag10.iGameID = 100032;
            tag10.sName = "主机游戏";
            vCustomTagList.Add(tag10);

            var tag11 = new CustomGameTagItemInfo();
            tag11.iGameID = 4;
            tag11.sName = "穿越火线";
            vCustomTagList.Add(tag11);

            var tag12 = new CustomGameTagItemInfo();
            tag12.iGameID = 3090;
            tag12.sName = "堡垒之夜";
            vCustomTagList.Add(tag12);

            var tag13 = new CustomGameTagItemInfo();
            tag13.iGameID = 2168;
            tag13.sName = "颜值";
            vCustomTagList.Add(tag13);
        }

        private string sXmlFilePath = "";
        private string sXmlPlayerSettingFilePath = "";
        private string sXmlStartUpSettingFilePath = "";

        /// <summary>
        /// Defaults to 10 here, while LocalVideoPlayerSetting defaults its own volume to 100. Only
        /// this field is saved, at tag 3 of the main file.
        /// </summary>
        public int videoVolume = 10;
        public int oldvideoVolume;
        public int iVideoQualitySetting;

        public string sUseP2PPercentage { get; set; } = "";
        public int iUseP2PPlayer { get; set; } = 1;

        public bool bPlayVideoOnStartUp = true;

        /// <summary>
        /// Layout of the player settings file. Initialize reads only iVideoQualitySetting from it.
        /// </summary>
        public class LocalVideoPlayerSetting : JceStruct
        {
            public int videoVolume = 100;
            public int oldvideoVolume;
            public int VideoDecoderType = 2;
            public int iVideoQualitySetting;

            public override void ReadFrom(JceInputStream _is)
            {
                this.videoVolume = _is.Read(this.videoVolume, 0, false);
                this.oldvideoVolume = _is.Read(this.oldvideoVolume, 1, false);
                this.VideoDecoderType = _is.Read(this.VideoDecoderType, 2, false);
                this.iVideoQualitySetting = _is.Read(this.iVideoQualitySetting, 3, false);
            }

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(this.videoVolume, 0);
                _os.Write(this.oldvideoVolume, 1);
                _os.Write(this.VideoDecoderType, 2);
                _os.Write(this.iVideoQualitySetting, 3);
            }
        }

        /// <summary>
        /// Layout of the app settings file. The start-up flag is stored as an int at tag 3, not as
        /// a bool.
        /// </summary>
        private class LocalSettingInfo : JceStruct
        {
            public int DecoderType { get; set; } = 1;
            public int MinShowMode { get; set ; }
            public int CloseShowMode { get; set; } 
            public bool bHomePagePlayVideoOnStartUp { get; set; } = true;

            public override void ReadFrom(JceInputStream _is)
            {
                // The fallback of 1 means a stream without tag 3 gives true. Only exactly 1 gives
                // true: 0 or 2 both give false.
                int value = 1;
                this.MinShowMode = _is.Read(this.MinShowMode, 0, false);
                this.CloseShowMode = _is.Read(this.CloseShowMode, 1, false);
                this.DecoderType = _is.Read(this.DecoderType, 2, false);
                value = _is.Read(value, 3, false);
                this.bHomePagePlayVideoOnStartUp = (value == 1);
            }

            public override void WriteTo(JceOutputStream _os)
            {
                int value = bHomePagePlayVideoOnStartUp ? 1 : 0;
                _os.Write(this.MinShowMode, 0);
                _os.Write(this.CloseShowMode, 1);
                _os.Write(this.DecoderType, 2);
                _os.Write(value, 3);
            }
        }


        /// <summary>
        /// One custom tag entry, with a name at tag 0 and a game id at tag 1, stored in
        /// vCustomTagList.
        /// </summary>
        public class CustomGameTagItemInfo : JceStruct
        {
            public string sName { get; set; }
            public int iGameID { get; set; }

            public override void ReadFrom(JceInputStream _is)
            {
                this.sName = _is.Read(this.sName, 0, false);
                this.iGameID = _is.Read(this.iGameID, 1, false);
            }

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(this.sName, 0, true);
                _os.Write(this.iGameID, 1);
            }
        }
    }
}
