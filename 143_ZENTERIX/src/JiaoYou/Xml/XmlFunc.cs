/*
 * Loads saved settings from LocalAppSetting.xml under the roaming AppData Setting folder. The
 * first direct child named SettingInfo holds Base64 text, which is decoded and read as a
 * LocalSettingInfo.
 */
using System;
using System.IO;
using System.Xml;
using Zenterix.JiaoYou.LocalProtocol;
using Wup.Jce;

namespace Zenterix.JiaoYou.Xml
{
	class XmlFunc
	{
		public LocalSettingInfo SettingInfo { get; set; }
		private string AppXmlPath = "";
		internal XmlFunc()
		{
			try
			{
				// SettingInfo gets defaults first, so callers have an object even if no file
				// loads. If building the path fails, AppXmlPath stays empty and later reads report
				// no file.
				SettingInfo = new LocalSettingInfo();
				string ZenterixXmlDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
				if (!Directory.Exists(ZenterixXmlDir))
				{
					Directory.CreateDirectory(ZenterixXmlDir);
				}
				AppXmlPath = ZenterixXmlDir + "\\LocalAppSetting.xml";
			}
			catch (Exception)
			{
			}
		}

		internal bool InitializeAppSetting()
		{
			try
			{
				string config = "";
				if (ReadXmlFile(ref config))
				{
					// Bad Base64 throws before SettingInfo is replaced, so the old object stays
					// and false is returned.
					JceInputStream jceRead = new JceInputStream(Convert.FromBase64String(config));
					SettingInfo = new LocalSettingInfo();
					SettingInfo.ReadFrom(jceRead);
					return true;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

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
				// With no resolver, loading fetches no external resources named by the document.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(AppXmlPath);
				// 节点在一级子元素中
				foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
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

			// Success needs non-empty text; a missing node or an empty one gives false.
			return config == null ? false : config.Length > 0;
		}

		private bool IsXmlFileExist()
		{
			try
			{
				if(AppXmlPath == null || AppXmlPath.Length == 0)
				{
					return false;
				}
				return File.Exists(AppXmlPath);
			}
			catch (System.Exception)
			{
			}
			return false;
		}
	}
}
