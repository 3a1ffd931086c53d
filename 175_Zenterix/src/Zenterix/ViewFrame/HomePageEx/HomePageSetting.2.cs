/*
 * Loads and saves the home page's custom tag list and last selected tag through a per-user XML
 * file, and reads one video quality value from a second XML file. The process-wide instance comes
 * from Instance(), and Initialize() must be called on it before SaveSettingsToFile(), because
 * Initialize() builds both file paths that the other methods depend on. Each file stores a
 * Jce-serialized struct as Base64 text inside a child element of the root. When the settings
 * element is missing or empty, a fixed default tag list is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Zenterix.MessageBus;
using Wup.Jce;

namespace Zenterix.ViewFrame.HomePageEx
{
    internal class HomePageSetting : JceStruct
    {
        /// <summary>
        /// Created on the first Instance() call and returned by every later call.
        /// </summary>
        private static HomePageSetting _instance;
        public static HomePageSetting Instance()
        {
            if (_instance == null)
            {
				_instance = new HomePageSetting();
            }
            return _instance;
        }

		/// <summary>
		/// Both paths stay empty until _InitXmlPath succeeds, and the save and read methods treat
		/// an empty path as "no file".
		/// </summary>
		private string sXmlFilePath = "";
        private string sXmlPlayerSettingFilePath = "";

        /// <summary>
        /// Used only to decode the player settings file; Initialize keeps just its
        /// iVideoQualitySetting.
        /// </summary>
        public class LocalVideoPlayerSetting : JceStruct
        {
            public int oldvideoVolume;
            public int videoVolume = 100;
            public int VideoDecoderType = 2;
            public int iVideoQualitySetting;

            /// <summary>
            /// Fields are read by tag numbers 0 to 3 with the required flag false, and WriteTo uses
            /// the same tags, so the two methods must keep their tag numbers in step.
            /// </summary>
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
        };
        /// <summary>
        /// Copied from the player settings file by Initialize; it is not part of this class's own
        /// ReadFrom/WriteTo, so SaveSettingsToFile never persists it.
        /// </summary>
        public int iVideoQualitySetting;

        /// <summary>
        /// One tag entry, a display name paired with a game ID, serialized as tags 0 and 1.
        /// </summary>
        public class CustomGameTagItemInfo : JceStruct
        {          
            public string sName { get; set; }
            public int iGameID { get; set; }

            public override void ReadFrom(JceInputStream _is)
            {
                sName = _is.Read(sName, 0, false);
                iGameID = _is.Read(iGameID, 1, false);
            }

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(this.sName, 0, true);
                _os.Write(this.iGameID, 1);
            }
        }

        public List<CustomGameTagItemInfo> vCustomTagList { get;set; }
        public int iLastSelTagType { get; set; }
        public int iLastSelTagGameId { get; set; }

        /// <summary>
        /// Tags 0 to 2 must match WriteTo below, because the saved Base64 text is exactly the
        /// WriteTo output.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            vCustomTagList = (List<CustomGameTagItemInfo>)_is.Read(vCustomTagList, 0, false);
            iLastSelTagType = _is.Read(iLastSelTagType, 1, false);
            iLastSelTagGameId = _is.Read(iLastSelTagGameId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vCustomTagList, 0);
            _os.Write(this.iLastSelTagType, 1);
            _os.Write(this.iLastSelTagGameId, 2);
        }

        /// <summary>
        /// Reads the tag settings, falling back to defaults, then pulls the video quality from the
        /// player file. Any exception, such as invalid Base64 text, is swallowed and skips the
        /// steps that remain, so in that case neither defaults nor the quality value are applied.
        /// </summary>
        public void Initialize()
        {
            _InitXmlPath();

            //读取配置文件 默认配置
            try
            {
                string config = "";
                // ReadXmlFile returns true only when a non-empty SettingInfo element was found, so
                // an empty element also leads to the defaults.
                if(ReadXmlFile(ref config, "SettingInfo", sXmlFilePath))
                {
                    JceInputStream _is = new JceInputStream(Convert.FromBase64String(config));
                    ReadFrom(_is);
                }
                else
                {
                    InitDefaultData();
                }


                string config1 = "";
                // This read is independent of the first: a missing player file simply leaves
                // iVideoQualitySetting unchanged.
                if (ReadXmlFile(ref config1, "VideoPlayerSetting", sXmlPlayerSettingFilePath))
                {
                    JceInputStream _is = new JceInputStream(Convert.FromBase64String(config1));
                    LocalVideoPlayerSetting Setting = new LocalVideoPlayerSetting();
                    Setting.ReadFrom(_is);

                    this.iVideoQualitySetting = Setting.iVideoQualitySetting;
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Builds both paths under the user's roaming application data folder and creates the
		/// folder if it is absent. On failure both paths stay empty.
		/// </summary>
		private void _InitXmlPath()
		{
			try
			{
	            String xmlDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
	            if (!System.IO.Directory.Exists(xmlDir))
	            {
	                System.IO.Directory.CreateDirectory(xmlDir);
				}
				sXmlFilePath = xmlDir + @"\LocalHomePageExSetting.xml";

                sXmlPlayerSettingFilePath = xmlDir + @"\LocalVideoPlayerSetting.xml";
            }
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 保存到本地文件
		/// </summary>
		public void SaveSettingsToFile()
		{
			//非空
			if (sXmlFilePath.Length <= 0)
			{
				return;
			}

			// Writes a fresh document <Root><SettingInfo>Base64</SettingInfo></Root>, which is the
			// shape ReadXmlFile searches for.
			try
			{
                //存储string数据
                JceOutputStream _os = new JceOutputStream();
                this.WriteTo(_os);
                String config = Convert.ToBase64String(_os.toByteArray());
                if (config == null || config.Length == 0)
                {
                   return;
                }
                // Any existing file is deleted before the new document is saved, so a failed save
                // can leave no file, and the next Initialize then falls back to defaults.
                if (IsXmlFileExist(sXmlFilePath))
                {
                    System.IO.File.Delete(sXmlFilePath);
                }
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmlDec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlDec);
                XmlElement xmlRoot = xmlDoc.CreateElement("Root");
                xmlDoc.AppendChild(xmlRoot);
                XmlElement xmlChild = xmlDoc.CreateElement("SettingInfo");
                XmlText xmlText = xmlDoc.CreateTextNode(config);
                xmlChild.AppendChild(xmlText);
                xmlRoot.AppendChild(xmlChild);
                xmlDoc.Save(sXmlFilePath);
			}
			catch (Exception)
			{
			}
		}
        /// <summary>
        /// 读取本地文件
        /// </summary>
        /// <param name="config"></param>
        /// <param name="xmlNode"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool ReadXmlFile(ref string config, string xmlNode, string filePath)
        {
            // Returns the inner text of the first direct child of the root element whose name
            // equals xmlNode; a load or parse error yields false with config reset to "".
            try
            {
                config = "";
                if (!IsXmlFileExist(filePath))
                {
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the loaded file cannot pull in external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);
                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (node.Name == xmlNode)
                    {
                        config = node.InnerText;
                        break;
                    }
                }
            }
            catch
            {
                config = "";
                return false;
            }
            // True only for a non-empty match; an element that is present but empty counts as not
            // found.
            return config != null && config.Length > 0;
        }
		/// <summary>
		/// 判断指定的xml文件是否存在
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		private bool IsXmlFileExist(string filePath)
		{
			//非空
			try
			{
				// A null or empty path is reported as missing instead of being passed to
				// File.Exists.
				if (filePath == null || filePath.Length == 0)
				{
					return false;
				}
				//指定目录不存在
				return System.IO.File.Exists(filePath);
			}
			catch
			{
			}
			return false;
        }

        
        /// <summary>
        /// 初始化默认数据
        /// </summary>
        private void InitDefaultData()
        {
            // The preselected game ID 2135 matches the third default entry below, so the initial
            // selection refers to an item in the list.
            iLastSelTagGameId = 2135;
            iLastSelTagType = 4;

            // Replaces any existing list with thirteen fixed entries, added in display order.
            vCustomTagList = new List<CustomGameTagItemInfo>();
            CustomGameTagItemInfo info1 = new CustomGameTagItemInfo();
            info1.iGameID = 1;
            info1.sName = "英雄联盟";
            vCustomTagList.Add(info1);
            CustomGameTagItemInfo info2 = new CustomGameTagItemInfo();
            info2.iGameID = 2793;
            info2.sName = "绝地求生";
            vCustomTagList.Add(info2);
            CustomGameTagItemInfo info3 = new CustomGameTagItemInfo();
            info3.iGameID = 2135;
            info3.sName = "一起看";
            vCustomTagList.Add(info3);
            CustomGameTagItemInfo info4 = new CustomGameTagItemInfo();
            info4.iGameID = 2336;
            info4.sName = "王者荣耀";
            vCustomTagList.Add(info4);
            CustomGameTagItemInfo info5 = new CustomGameTagItemInfo();
            info5.iGameID = 3203;
            info5.sName = "刺激战场";
            vCustomTagList.Add(info5);
            CustomGameTagItemInfo info6 = new CustomGameTagItemInfo();
            info6.iGameID = 1663;
            info6.sName = "星秀";
            vCustomTagList.Add(info6);
            CustomGameTagItemInfo info7 = new CustomGameTagItemInfo();
            info7.iGameID = 2165;
            info7.sName = "户外";
            vCustomTagList.Add(info7);
            CustomGameTagItemInfo info8 = new CustomGameTagItemInfo();
            info8.iGameID = 2752;
            info8.sName = "美食";
            vCustomTagList.Add(info8);
            CustomGameTagItemInfo info9 = new CustomGameTagItemInfo();
            info9.iGameID = 100032;
            info9.sName = "主机游戏";
            vCustomTagList.Add(info9);
            CustomGameTagItemInfo info10 = new CustomGameTagItemInfo();
            info10.iGameID = 4;
            info10.sName = "穿越火线";
            vCustomTagList.Add(info10);
            CustomGameTagItemInfo info11 = new CustomGameTagItemInfo();
            info11.iGameID = 3090;
            info11.sName = "堡垒之夜";
            vCustomTagList.Add(info11);
            CustomGameTagItemInfo info12 = new CustomGameTagItemInfo();
            info12.iGameID = 2;
            info12.sName = "地下城与勇士";
            vCustomTagList.Add(info12);
            CustomGameTagItemInfo info13 = new CustomGameTagItemInfo();
            info13.iGameID = 2168;
            info13.sName = "颜值";
            vCustomTagList.Add(info13);

        }
    }
}
