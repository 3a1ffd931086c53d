using System;
using System.IO;
using System.Xml;
using Wup.Jce;
using Zenterix.HistoryRecord.TafLocal;

namespace Zenterix.HistoryRecord.ViewModel
{
    /// <summary>
    /// Keeps the watch history as the Base64 of its Jce record in the History element of an XML
    /// file under the roaming application data.
    /// </summary>
    internal static class XmlFunc
    {
        internal static string sXmlUri = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPCLive", "Config", "HistoryRecord", "LocalHistoryRecord.xml");

        internal static void InitRecord(ref Record userRecord)
        {
            try
            {
                if (!File.Exists(sXmlUri))
                {
                    return;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(sXmlUri);
                string sHistory = xmlDoc.DocumentElement?.SelectSingleNode("History")?.InnerText ?? "";
                if (sHistory.Length > 0)
                {
                    var record = new Record();
                    record.ReadFrom(new JceInputStream(Convert.FromBase64String(sHistory)));
                    userRecord = record;
                }
            }
            catch (Exception) { }
        }

        internal static void WriteRecord(Record userRecord)
        {
            try
            {
                if (userRecord == null)
                {
                    return;
                }

                var os = new JceOutputStream();
                userRecord.WriteTo(os);
                Directory.CreateDirectory(Path.GetDirectoryName(sXmlUri));
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = xmlDoc.CreateElement("Root");
                XmlElement history = xmlDoc.CreateElement("History");
                history.InnerText = Convert.ToBase64String(os.toByteArray());
                root.AppendChild(history);
                xmlDoc.AppendChild(root);
                xmlDoc.Save(sXmlUri);
            }
            catch (Exception) { }
        }
    }
}
