/*
 * Keeps one GUID string in an XML file under the roaming application-data folder and reads it
 * back. The constructor builds the file path and creates the folder. If that throws, the path
 * stays empty, so reads return an empty string and saves return false. SaveToXmlFile writes a Root
 * element with a single NewGuid child, which is the shape ReadXmlFile searches for. Every method
 * catches all exceptions and reports failure through its return value.
 */
using System;
using System.IO;
using System.Xml;

namespace Zenterix.NetService
{
	internal class GuidXmlFunc
	{
		private string GuidXmlPath = "";

		internal GuidXmlFunc()
		{
			try
			{
				// %APPDATA%
				string xmlDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
				if (!Directory.Exists(xmlDir))
				{
					Directory.CreateDirectory(xmlDir);
				}
				GuidXmlPath = xmlDir + "\\LocalNewGuidSetting.xml";
			}
			catch(Exception)
			{
			}
		}

		public string ReadXmlFile()
		{
			try
			{
				if (!IsXmlFileExist())
				{
					return "";
				}
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(GuidXmlPath);
				XmlElement xa = xmlDoc.DocumentElement;
				string guid = "";
				// Only direct children of the root are checked, and if there are several NewGuid
				// elements the last one wins.
				foreach (XmlNode item in xa.ChildNodes)
				{
					if (item.Name == "NewGuid")
					{
						guid = item.InnerText;
					}
				}
				if (string.IsNullOrEmpty(guid))
				{
					return "";
				}
				return guid; 
			}
			catch(Exception)
			{
			}
			return "";
		}

		internal bool SaveToXmlFile(string guid)
		{
			try
			{
				if (string.IsNullOrEmpty(guid))
				{
					return false; 
				}
				if (IsXmlFileExist())
				{
					// The old file is removed before the new one is written, so if saving then
					// fails, ReadXmlFile returns an empty string.
					File.Delete(GuidXmlPath);
				}
				XmlDocument xmlDoc = new XmlDocument();
				var dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
				xmlDoc.AppendChild(dec);

				var root = xmlDoc.CreateElement("Root");
				xmlDoc.AppendChild(root);

				var eGuid = xmlDoc.CreateElement("NewGuid");
				var eGuidText = xmlDoc.CreateTextNode(guid);
				eGuid.AppendChild(eGuidText);
				root.AppendChild(eGuid);
				xmlDoc.Save(GuidXmlPath);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		private bool IsXmlFileExist()
		{
			try
			{
				if (string.IsNullOrEmpty(GuidXmlPath))
				{
					return false;
				}
				return File.Exists(GuidXmlPath);
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
