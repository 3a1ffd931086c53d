/*
 * Persists the interactive area's display options as small XML files in a shared settings folder
 * under the user's application data. InteractiveVmXml handles six filter flags and XmlFunc handles
 * one ShowForbidTip flag. Both follow the same cycle: the constructor builds the path and creates
 * the folder, the Initialize method reads the file into the properties, and SaveToXmlFile updates
 * the properties and then rewrites the whole file. A missing or incomplete file makes a read
 * return false and leaves the properties at their defaults or last values. Every method catches
 * its exceptions and reports failure as false.
 */
using System;
using System.IO;
using System.Xml;


namespace Zenterix.WatchFrame.InteractiveView.Xml
{
    /// <summary>
    /// 互动区VM单条弹幕屏蔽设置类
    /// </summary>
    class InteractiveVmXml
    {
        /// <summary>
        /// 视频特效
        /// </summary>
        public bool FilterVideoEffect { get; set; } = true;

        /// <summary>
        /// 礼物
        /// </summary>
        public bool FilterGift { get; set; } = false;

        /// <summary>
        /// 礼物特效
        /// </summary>
        public bool FilterGiftEffect { get; set; } = false;

        /// <summary>
        /// 入场
        /// </summary>
        public bool FilterEnter { get; set; } = false;

        /// <summary>
        /// 视频特效tv
        /// </summary>
        public bool FilterVideoTV { get; set; } = false;

        /// <summary>
        /// 特效tv
        /// </summary>
        public bool FilterTV { get; set; } = false;

        /// <summary>
        /// 保存路径
        /// </summary>
        private string InterVmXmlPath = "";


        #region 公共函数
        /// <summary>
        /// 初始化函数
        /// </summary>
        internal InteractiveVmXml()
        {
            // Keeps six filter flags in LocalInterVmSetting.xml under AppData\ZenterixPc\Setting,
            // one child of Root each, written as "1" or "0".
            try
            {

                // If this throws, InterVmXmlPath stays empty. IsXmlFileExist then returns false,
                // reads return false, and saves fail when writing to the empty path.
                string rootPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");

                //不存在文件夹新建
                if (!System.IO.Directory.Exists(rootPath))
                {
                    DirectoryInfo di = Directory.CreateDirectory(rootPath);
                }
                InterVmXmlPath = rootPath + "\\LocalInterVmSetting.xml";
            }
            catch (Exception e1)
            {

            }
        }

        /// <summary>
        /// 信令回包应答或：读取本地存储后初始化
        /// </summary>
        /// <returns></returns>
        internal bool InitializeInterVmSetting()
        {
            try
            {
                // A false result means there is no usable file, and the flags keep their
                // initializers; for example, FilterVideoEffect stays true.
                return ReadXmlFile();
            }
            catch (Exception e1)
            {

            }
            return false;
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// 初始化的时候尝试读取本地文件
        /// </summary>
        /// <returns></returns>
        private bool ReadXmlFile()
        {
            try
            {
                if (!IsXmlFileExist())
                {
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, loading fetches no external DTD or entity that the file refers
                // to.
                doc.XmlResolver = null;

                // Malformed XML throws here and is caught below as a false return.
                doc.Load(InterVmXmlPath);
                XmlElement rootEle = doc.DocumentElement;
                string sVideoEffect = "";
                string sGift = "";
                string sGiftEffect = "";
                string sEnter = "";
                string sVideoTV = "";
                string sTV = "";

                // Only direct children of the root are matched by name, so their order does not
                // matter. For a repeated name the last one wins, and unknown names are skipped.
                foreach (System.Xml.XmlNode listEle in rootEle.ChildNodes)
                {
                    if (listEle.Name == "VideoEffect")
                    {
                        sVideoEffect = listEle.InnerText;
                    }
                    else if (listEle.Name == "Gift")
                    {
                        sGift = listEle.InnerText;
                    }
                    else if (listEle.Name == "GiftEffect")
                    {
                        sGiftEffect = listEle.InnerText;
                    }
                    else if (listEle.Name == "Enter")
                    {
                        sEnter = listEle.InnerText;
                    }
                    else if (listEle.Name == "VideoTV")
                    {
                        sVideoTV = listEle.InnerText;
                    }
                    else if (listEle.Name == "TV")
                    {
                        sTV = listEle.InnerText;
                    }
                }


                // VideoTV and TV are not required: a file that holds only the first four elements
                // still loads, and the two missing flags become false.
                if (string.IsNullOrEmpty(sVideoEffect) || string.IsNullOrEmpty(sGift) || string.IsNullOrEmpty(sGiftEffect) ||
                    string.IsNullOrEmpty(sEnter))
                {
                    return false;
                }

                // Only the exact text "1" means true; "0", "true" or " 1" all give false. The
                // flags are assigned only after the check above, so a rejected file changes none
                // of them.
                FilterVideoEffect = (sVideoEffect == "1" ? true : false);
                FilterGift = (sGift == "1" ? true : false);
                FilterGiftEffect = (sGiftEffect == "1" ? true : false);
                FilterEnter = (sEnter == "1" ? true : false);
                FilterVideoTV = (sVideoTV == "1" ? true : false);
                FilterTV = (sTV == "1" ? true : false);
            }
            catch (Exception e1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <returns></returns>
        internal bool SaveToXmlFile(bool videoOption, bool giftOption, bool giftEffectOption, bool enterOption, bool videoTVOption, bool tvOption)
        {
            try
            {
                // The properties are updated before writing, so they hold the new values even when
                // the save below fails and false is returned.
                FilterVideoEffect = videoOption;
                FilterGift = giftOption;
                FilterGiftEffect = giftEffectOption;
                FilterEnter = enterOption;
                FilterVideoTV = videoTVOption;
                FilterTV = tvOption;

                string sVideoEffect = (videoOption == true ? "1" : "0");
                string sGift = (giftOption == true ? "1" : "0");
                string sGiftEffect = (giftEffectOption == true ? "1" : "0");
                string sEnter = (enterOption == true ? "1" : "0");
                string sVideoTV = (videoTVOption == true ? "1" : "0");
                string sTV = (tvOption == true ? "1" : "0");

                // The old file is deleted before the new document is built, so a failure after
                // this point leaves no file, and the next read returns false.
                if (IsXmlFileExist())
                {
                    File.Delete(InterVmXmlPath);
                }

                // All six elements are written, so a file saved here always passes the
                // four-element check in ReadXmlFile.
                XmlDocument doc = new XmlDocument();

                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

                doc.AppendChild(xmldecl);

                XmlElement xmlRootNode = doc.CreateElement("Root");

                doc.AppendChild(xmlRootNode);

                XmlElement xmlNodeVideoEffect = doc.CreateElement("VideoEffect");
                XmlText xmlTextVideoEffect = doc.CreateTextNode(sVideoEffect);
                xmlNodeVideoEffect.AppendChild(xmlTextVideoEffect);
                xmlRootNode.AppendChild(xmlNodeVideoEffect);

                XmlElement xmlNodeGift = doc.CreateElement("Gift");
                XmlText xmlTextGift = doc.CreateTextNode(sGift);
                xmlNodeGift.AppendChild(xmlTextGift);
                xmlRootNode.AppendChild(xmlNodeGift);

                XmlElement xmlNodeGiftEffect = doc.CreateElement("GiftEffect");
                XmlText xmlTextGiftEffect = doc.CreateTextNode(sGiftEffect);
                xmlNodeGiftEffect.AppendChild(xmlTextGiftEffect);
                xmlRootNode.AppendChild(xmlNodeGiftEffect);

                XmlElement xmlNodeEnter = doc.CreateElement("Enter");
                XmlText xmlTextEnter = doc.CreateTextNode(sEnter);
                xmlNodeEnter.AppendChild(xmlTextEnter);
                xmlRootNode.AppendChild(xmlNodeEnter);


                XmlElement xmlNodeVideoTV = doc.CreateElement("VideoTV");
                XmlText xmlTextVideoTV = doc.CreateTextNode(sVideoTV);
                xmlNodeVideoTV.AppendChild(xmlTextVideoTV);
                xmlRootNode.AppendChild(xmlNodeVideoTV);

                XmlElement xmlNodeTV = doc.CreateElement("TV");
                XmlText xmlTextTV = doc.CreateTextNode(sTV);
                xmlNodeTV.AppendChild(xmlTextTV);
                xmlRootNode.AppendChild(xmlNodeTV);


                // Save creates the file anew at the stored path, with the UTF-8 declaration added
                // above.
                doc.Save(InterVmXmlPath);

            }
            catch (Exception e1)
            {
                return false;
            }
            return true;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                // An empty path means the constructor failed, so there is no file to check.
                if (InterVmXmlPath == null || InterVmXmlPath.Length == 0)
                {
                    return false;
                }
                return File.Exists(InterVmXmlPath);
            }
            catch (Exception e1)
            {

            }
            return false;
        }
        #endregion
    }

    /// <summary>
    /// 页面基础功能设置
    /// </summary>
    class XmlFunc
    {
        /// <summary>
        /// 是否显示被禁言提示
        /// </summary>
        public bool ShowForbidTip { get; private set; } = true;



        /// <summary>
        /// 保存路径
        /// </summary>
        private string InteractiveXmlPath = "";

        /// <summary>
        /// 初始化函数
        /// </summary>
        internal XmlFunc()
        {
            try
            {

                // Uses the same folder as InteractiveVmXml with a different file name; a failure
                // here leaves the path empty, with the same effects on reading and saving.
                string rootPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");

                //不存在文件夹新建
                if (!System.IO.Directory.Exists(rootPath))
                {
                    DirectoryInfo di = Directory.CreateDirectory(rootPath);
                }
                InteractiveXmlPath = rootPath + "\\LocalInteractiveSetting.xml";
            }
            catch (Exception e1)
            {

            }
        }

        /// <summary>
        /// 信令回包应答或：读取本地存储后初始化
        /// </summary>
        /// <returns></returns>
        internal bool InitializeInteractiveSetting()
        {
            try
            {
                // False means the file is missing, unreadable or has no ShowForbidTip text;
                // ShowForbidTip then stays true or keeps its last value.
                return ReadXmlFile();
            }
            catch (Exception e1)
            {

            }
            return false;
        }

        /// <summary>
        /// 初始化的时候尝试读取本地文件
        /// </summary>
        /// <returns></returns>
        private bool ReadXmlFile()
        {
            try
            {
                if (!IsXmlFileExist())
                {
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, loading fetches no external DTD or entity.
                doc.XmlResolver = null;

                doc.Load(InteractiveXmlPath);
                XmlElement rootEle = doc.DocumentElement;
                string sShowForbidTip = "";

                foreach (System.Xml.XmlNode listEle in rootEle.ChildNodes)
                {
                    if (listEle.Name == "ShowForbidTip")
                    {
                        sShowForbidTip = listEle.InnerText;
                    }
                }


                // A missing or empty ShowForbidTip element rejects the file; any text other than
                // "1" turns the tip off.
                if (sShowForbidTip == null || sShowForbidTip.Length == 0)
                {
                    return false;
                }

                ShowForbidTip = (sShowForbidTip == "1" ? true : false);
            }
            catch (Exception e1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <returns></returns>
        internal bool SaveToXmlFile(bool showTip)
        {
            try
            {
                // Set before writing, so the property changes even if the save fails.
                ShowForbidTip = showTip;
                string sShowTip = (showTip == true ? "1" : "0");

                if (IsXmlFileExist())
                {
                    // Deleted first, so a failed write leaves no file, and the next read keeps the
                    // default.
                    File.Delete(InteractiveXmlPath);
                }

                XmlDocument doc = new XmlDocument();

                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

                doc.AppendChild(xmldecl);

                XmlElement xmlRootNode = doc.CreateElement("Root");

                doc.AppendChild(xmlRootNode);

                XmlElement xmlNodeShowForbidTip = doc.CreateElement("ShowForbidTip");
                XmlText xmlTextShowForbidTip = doc.CreateTextNode(sShowTip);
                xmlNodeShowForbidTip.AppendChild(xmlTextShowForbidTip);
                xmlRootNode.AppendChild(xmlNodeShowForbidTip);

                doc.Save(InteractiveXmlPath);
            }
            catch (Exception e1)
            {
                return false;
            }
            return true;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                // Empty when the constructor failed, in which case no file check is made.
                if (InteractiveXmlPath == null || InteractiveXmlPath.Length == 0)
                {
                    return false;
                }
                return File.Exists(InteractiveXmlPath);
            }
            catch (Exception e1)
            {

            }
            return false;
        }
    }


}
