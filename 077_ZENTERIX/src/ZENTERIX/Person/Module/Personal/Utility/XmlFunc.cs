/*
 * Persists a Record to a single XML file under the user's application data folder and loads it
 * back. Saving serializes the Record with Jce, Base64-encodes the bytes and writes them as the
 * text of a History element under Root; loading reverses that. The static constructor creates the
 * folder and sets the path before any method runs. Each method catches its own exceptions and logs
 * them instead of passing them to the caller.
 */
using Zenterix.Person.LocalProtocal;
using Zenterix.Person.LocalProtocal.OldHistory;

using System;


using System.IO;

using System.Xml;

using Wup.Jce;

namespace Zenterix.Person.Module.Personal.Utility

{
    class XmlFunc

    {

        /// <summary>

        ///  提前生成一下 防止没权限操作

        /// </summary>

        static XmlFunc()

        {

            // If anything here throws, sXmlUri stays null; File.Exists then returns false, so
            // InitRecord loads nothing.
            try

            {

                var xmlHistoryPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                string thisPath = Path.Combine(xmlHistoryPath, "ZenterixPCLive\\Config\\Person");

                if (!Directory.Exists(thisPath))

                {

                    Directory.CreateDirectory(thisPath);

                }

                // The file sits under the roaming application data folder, e.g.
                // %AppData%\ZenterixPCLive\Config\Person\LocalHistoryRecord.xml.
                sXmlUri = Path.Combine(thisPath, "LocalHistoryRecord.xml");



            }

            catch (Exception ex)

            {

                LogHelper.LogError(ex.Message);

            }

        }



        /// <summary>
        /// The caller's Record is replaced only when the file exists and its History text is
        /// non-empty; otherwise it is left as passed in.
        /// </summary>
        internal static void InitRecord(ref Record userRecord)

        {

            try

            {

                if (XmlFileExist())

                {



                    string sHistory = "";

                    XmlDocument xmlDoc = new XmlDocument();

                    xmlDoc.Load(sXmlUri);

                    XmlNode rootNode = xmlDoc.DocumentElement;



                    // Scans only direct children of the root; when there are several History
                    // elements, the last one's text wins.
                    foreach (XmlNode xn in rootNode.ChildNodes)

                    {

                        if (xn.Name == "History")

                        {

                            sHistory = xn.InnerText;

                        }



                    }



                    if (sHistory.Length > 0)

                    {

                        // Bad Base64 throws before userRecord is reassigned, leaving it unchanged.
                        // A failure inside ReadFrom comes after the reassignment, leaving the
                        // caller a new, partly read Record.
                        JceInputStream _os = new JceInputStream(Convert.FromBase64String(sHistory));

                        userRecord = new Record();

                        userRecord.ReadFrom(_os);

                    }



                }

            }

            catch (Exception ex)

            {

                LogHelper.LogError(ex.Message);

            }

        }



        /// <summary>
        /// Writes through CreateXmlFile, which rebuilds the whole file, so the stored history is
        /// replaced, not merged; a null record writes nothing.
        /// </summary>
        internal static void WriteRecord(Record userRecord)

        {

            try

            {

                if (userRecord != null)

                {

                    var sendData = new JceOutputStream();

                    userRecord.WriteTo(sendData);

                    CreateXmlFile(Convert.ToBase64String(sendData.toByteArray()));

                }

            }

            catch (Exception ex)

            {

                LogHelper.LogError(ex.Message);

            }

        }





        /// <summary>

        /// 将浏览记录更新到xml中

        /// </summary>

        /// <param name="sHistory">编码后的浏览记录</param>

        /// <returns></returns>

        private static bool UpdateXmlFile(string sHistory)

        {

            // Saves even when sHistory is empty or no History element exists, which rewrites the
            // file unchanged; returns false only if loading or saving throws.
            try

            {

                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.Load(sXmlUri);

                //  获取到xml文件的根节点

                XmlElement root = xmlDoc.DocumentElement;



                if (!string.IsNullOrEmpty(sHistory))

                {

                    if (root != null)

                    {

                        // Matches the first History element directly under the root.
                        XmlElement elem = (XmlElement)root.SelectSingleNode("History");

                        if (elem != null)

                        {

                            elem.InnerText = sHistory;

                        }

                    }

                }



                xmlDoc.Save(sXmlUri);



                return true;

            }

            catch (Exception ex)

            {



                LogHelper.LogError(ex.Message);

            }

            return false;

        }



        internal static bool XmlFileExist()

        {

            try

            {

                return File.Exists(sXmlUri);

            }

            catch (Exception ex)

            {



                LogHelper.LogError(ex.Message);

            }

            return false;

        }





        /// <summary>

        /// 生成对应的xml文件用来记录浏览记录

        /// </summary>

        /// <param name="sHistory">编码后的浏览记录</param>

        private static bool CreateXmlFile(string sHistory)

        {

            try

            {

                // Builds a fresh document with the declaration, then Root, then one History text
                // node, and Save overwrites any existing file.
                XmlDocument xmlDoc = new XmlDocument();

                //添加xml描述

                XmlDeclaration xmldecl;

                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

                xmlDoc.AppendChild(xmldecl);

                //创建根节点

                XmlElement root = xmlDoc.CreateElement("Root");

                xmlDoc.AppendChild(root);

                //创建子节点

                XmlElement elem = xmlDoc.CreateElement("History");

                XmlText text = xmlDoc.CreateTextNode(sHistory);



                elem.AppendChild(text);



                root.AppendChild(elem);



                xmlDoc.Save(sXmlUri);



            }

            catch (Exception ex)

            {

                LogHelper.LogError(ex.Message);

                return false;

            }

            return true;

        }





        /// <summary>
        /// Set once by the static constructor; null if that constructor failed before the
        /// assignment.
        /// </summary>
        private static string sXmlUri;

    }

}
