/*
 * Reads a component list from deploy.xml in the working directory and loads components by
 * reflection. Start must run first: it fills a name-keyed table of ComInfo entries and at once
 * loads every top-level entry whose delay flag is false. GetComponent then hands out the cached
 * instance, loading it on first request if it is still null. A load opens the assembly by path,
 * finds the named type, invokes its static factory and keeps the result only if it implements
 * IZenterixComponent. The one shared object returned by Instance holds the table for the whole
 * process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Zenterix.Component
{
    /// <summary>
    /// One deploy.xml entry; ICom stays null until a load succeeds.
    /// </summary>
    class ComInfo
    {
        
        public string sClass { get; set; } = null;
        public string sFunc { get; set; } = null;
        public string sDll { get; set; } = null;
        public bool bDelay { get; set; }
        public IZenterixComponent ICom { get; set; }
        /// <summary>
        /// Child entries keyed by child name; null when the element has no child nodes.
        /// </summary>
        public Dictionary<string, ComInfo> vComInfo { get; set; } = null;
    }
    public class ComponentImpl
    {
        private static ComponentImpl _impl = null;
        private Dictionary<string, ComInfo> _dictComponent = new Dictionary<string, ComInfo>();

        private ComponentImpl()
        {

        }

        /// <summary>
        /// Creates the object on the first call; every later call returns that same object.
        /// </summary>
        public static ComponentImpl Instance()
        {
            if (_impl == null)
                _impl = new ComponentImpl();

            return _impl;
        }

        /// <summary>
        /// Parses one element's attributes as Start does; the ComInfo built here stays local to
        /// this method, and any exception, such as a missing name or dll attribute, is swallowed.
        /// </summary>
        private void LoadComponent(XmlNode v)
        {

            try
            {
                string name = v.Attributes["name"].Value;
                ComInfo info = new ComInfo();
                info.sClass = v.Attributes.GetNamedItem("class") != null ? v.Attributes["class"].Value : "";
                info.sFunc = v.Attributes.GetNamedItem("func") != null ? v.Attributes["func"].Value : "";
                info.bDelay = v.Attributes.GetNamedItem("delay") != null ? bool.Parse(v.Attributes["delay"].Value) : false;
                // The dll attribute is appended with no separator, so directory /app with "/a.dll"
                // gives /app/a.dll but "a.dll" gives /appa.dll.
                info.sDll = Environment.CurrentDirectory + v.Attributes["dll"].Value;
                if (v.ChildNodes.Count > 0)
                {
                    info.vComInfo = new Dictionary<string, ComInfo>();
                    foreach (XmlNode vv in v.ChildNodes)
                    {
                        string name1 = vv.Attributes["name"].Value;
                        ComInfo info1 = new ComInfo();
                        info1.sClass = v.Attributes.GetNamedItem("class") != null ? v.Attributes["class"].Value : "";
                        info1.sFunc = v.Attributes.GetNamedItem("func") != null ? v.Attributes["func"].Value : "";
                        info1.bDelay = v.Attributes.GetNamedItem("delay") != null ? bool.Parse(v.Attributes["delay"].Value) : false;
                        info1.sDll = Environment.CurrentDirectory + v.Attributes["dll"].Value;

                        info.vComInfo.Add(name1, info1);
                    }
                }
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// Returns false when deploy.xml cannot be read or an entry is dropped: a missing "name"
        /// or "dll" attribute or a "delay" that bool.Parse rejects skips only that entry.
        /// </summary>
        public bool Start()
        {
            bool bOk = true;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load("deploy.xml");
                XmlNode root = doc.SelectSingleNode("root");
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Comments, text and whitespace nodes have no attributes and would throw on
                    // the name lookup below.
                    if (node.NodeType != XmlNodeType.Element)
                        continue;
                    try
                    {
                        string name = node.Attributes["name"].Value;
                        ComInfo info = new ComInfo();
                        info.sClass = node.Attributes.GetNamedItem("class") != null ? node.Attributes["class"].Value : "";
                        info.sFunc = node.Attributes.GetNamedItem("func") != null ? node.Attributes["func"].Value : "";
                        info.bDelay = node.Attributes.GetNamedItem("delay") != null ? bool.Parse(node.Attributes["delay"].Value) : false;
                        info.sDll = Environment.CurrentDirectory + node.Attributes["dll"].Value;
                        if (node.ChildNodes.Count > 0)
                        {
                            info.vComInfo = new Dictionary<string, ComInfo>();
                            foreach (XmlNode v in node.ChildNodes)
                            {
                                if (v.NodeType != XmlNodeType.Element)
                                    continue;
                                string name1 = v.Attributes["name"].Value;
                                ComInfo info1 = new ComInfo();
                                // A child inherits each of class, func, delay and dll from its
                                // parent when it lacks its own; an inherited dll already carries
                                // the directory prefix, so only a child's own dll gets it added
                                // here.
                                info1.sClass = v.Attributes.GetNamedItem("class") != null ? v.Attributes["class"].Value : info.sClass;
                                info1.sFunc = v.Attributes.GetNamedItem("func") != null ? v.Attributes["func"].Value : info.sFunc;
                                info1.bDelay = v.Attributes.GetNamedItem("delay") != null ? bool.Parse(v.Attributes["delay"].Value) : info.bDelay;
                                info1.sDll = v.Attributes.GetNamedItem("dll") != null ? Environment.CurrentDirectory + v.Attributes["dll"].Value : info.sDll;

                                 // A repeated child name throws here, which drops the whole parent
                                 // entry and sets the result to false.
                                 info.vComInfo.Add(name1, info1);

                            }
                        }

                        // Dictionary.Add throws on a duplicate name, so only the first entry
                        // with that name is kept.
                        _dictComponent.Add(name, info);
                    }
                    catch (System.Exception)
                    {
                        // A bad entry only lowers the result; the loop goes on with the next
                        // element.
                        bOk = false;
                    }

                }

                //加载默认模块
                foreach (KeyValuePair<string, ComInfo> v in _dictComponent)
                {
                    // Only top-level entries are loaded here; children in vComInfo are not. Load
                    // failures are swallowed, so they never change bOk.
                    if (!v.Value.bDelay)
                        LoadComponent(v.Value);
                }
            }
            catch (System.Exception)
            {
                // Reached when deploy.xml is missing or unparsable, or when there is no root
                // element and root is null.
                return false;
            }

            return bOk;
        }

        /// <summary>
        /// Returns null for an unknown or child-only name, or when loading fails; a failed load is
        /// retried on each call because ICom stays null. The name match is case-sensitive.
        /// </summary>
        public IZenterixComponent GetComponent(string sName)
        {
            IZenterixComponent com = null;
            if (_dictComponent.ContainsKey(sName))
            {
                if (_dictComponent[sName].ICom == null)
                {
                    LoadComponent(_dictComponent[sName]);
                }
                com = _dictComponent[sName].ICom;

            }

            return com;
        }

        /// <summary>
        /// The factory must be a public static method with no parameters on the named type. Its
        /// result is kept only if it implements IZenterixComponent; otherwise ICom stays null. Any
        /// failure is swallowed, including an empty class name or a missing type.
        /// </summary>
        void LoadComponent(ComInfo info)
        {
            try
            {
                Assembly assem = Assembly.LoadFile(info.sDll);
                // If any type in the assembly cannot be loaded, GetTypes throws and the whole load
                // is abandoned.
                Type[] vT = assem.GetTypes();
                // GetMethod matches by name alone, so several public overloads with that name
                // throw an ambiguity error, which the catch below swallows.
                MethodInfo m = assem.GetType(info.sClass).GetMethod(info.sFunc);
                if (m != null)
                {
                    info.ICom = m.Invoke(null, null) as IZenterixComponent;
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Same lookup as the ComInfo overload, but the factory's return value is discarded rather
        /// than stored.
        /// </summary>
        void LoadComponent(string sClass, string sFunc, string sDll)
        {
            try
            {
                Assembly assem = Assembly.LoadFile(sDll);
                Type[] vT = assem.GetTypes();
                MethodInfo m = assem.GetType(sClass).GetMethod(sFunc);
                if (m != null)
                {
                    m.Invoke(null, null);
                }
            }
            catch
            {

            }

        }
    }

    /// <summary>
    /// Holds no state; its only member is an empty parameterless constructor.
    /// </summary>
    public class FrameworkElement
    {
        public FrameworkElement()
        {
        }
    }
}
