/*
 * Stores string values in XML files, addressed by an XPath relative to the root element. Every
 * read and every write goes through OpenXmlFile, which loads the file or creates one with an empty
 * Root element and then saves it back, so even GetElement creates or rewrites the file. Failures
 * are swallowed: writes return false, reads return an empty string, and opens return null.
 */
using System;
using System.IO;
using System.Xml;

namespace Zenterix.AnchorFrame.Func
{
    public class XmlFunc
    {
        //判断Xml文件存在否
        public static bool XmlFileExist(string sFileName)
        {
            try
            {
                // File.Exists returns false rather than throwing for a null, empty or invalid
                // path.
                return File.Exists(sFileName);
            }
            catch (Exception)
            {
            }
            return false;
        }

        //打开Xml文件
        public static XmlDocument OpenXmlFile(string sFileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops loading from fetching external resources, such as DTDs,
                // that the file refers to.
                doc.XmlResolver = null;
                if (XmlFileExist(sFileName))
                {
                    doc.Load(sFileName);
                }
                else
                {
                    // A new document holds only the declaration and an empty Root element, so any
                    // relative lookup on it finds nothing.
                    XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    doc.AppendChild(declaration);
                    XmlElement root = doc.CreateElement("Root");
                    doc.AppendChild(root);
                }
                // The file is saved on every open, even when nothing has changed, and a failed
                // save makes the method return null.
                doc.Save(sFileName);
                return doc;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Xml文件中添加或者修改Element
        /// </summary>
        /// <param name="sXmlFile">Xml文件路径</param>
        /// <param name="sElement">这个Element是form1\form2\form3，对应form3中包含一个Element</param>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static bool AddElement(string sXmlFile, string sElement, string sValue)
        {
            try
            {
                XmlDocument doc = OpenXmlFile(sXmlFile);
                if (doc != null)
                {
                    XmlElement root = doc.DocumentElement;//获得该Xml文件的根节点
                    // sElement is an XPath relative to the root, so a path such as a/b finds
                    // nested nodes. Missing nodes along the path are created one level at a time.
                    XmlElement addE = (XmlElement)root.SelectSingleNode(sElement);
                    if (addE == null)
                    {
                        XmlElement parent = root;
                        // For example, with "form1/form2/form3" where only form1 exists, form1 is
                        // reused and form2 and form3 are created beneath it. A segment that is not
                        // a valid element name makes CreateElement throw, and the method returns
                        // false.
                        foreach (string sName in sElement.Split('/'))
                        {
                            XmlElement child = (XmlElement)parent.SelectSingleNode(sName);
                            if (child == null)
                            {
                                child = doc.CreateElement(sName);
                                parent.AppendChild(child);
                            }
                            parent = child;
                        }
                        addE = parent;
                        // A newly created element gets the value as a text child.
                        XmlText nodeText = doc.CreateTextNode(sValue);//增加Element的值
                        addE.AppendChild(nodeText);
                    }
                    else
                    {
                        // For an existing element, setting InnerText replaces all of its children,
                        // including nested elements, with the value.
                        addE.InnerText = sValue;
                    }
                    doc.Save(sXmlFile);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 获得值
        /// </summary>
        /// <param name="sXmlFile">Xml文件路径</param>
        /// <param name="sElement">这个Element是根据依据DocumentElement节点向下的直连node，比如sXmlFile中,该值可以传Group1,如果要取Group2,则直接传入Item1/Group2即可</param>
        /// <returns></returns>
        public static string GetElement(string sXmlFile, string sElement)
        {
            try
            {
                XmlDocument doc = OpenXmlFile(sXmlFile);
                if (doc != null)
                {
                    // The cast throws when the XPath selects a node that is not an element, such
                    // as an attribute, and the catch then returns an empty string.
                    XmlElement addE = (XmlElement)doc.DocumentElement.SelectSingleNode(sElement);
                    if (addE != null)
                    {
                        return addE.InnerText;
                    }
                }
            }
            catch (Exception)
            {
            }
            // An empty result can mean a missing node, a failed read, or an element whose text is
            // empty, and callers cannot tell these cases apart.
            return "";
        }
    }
}
