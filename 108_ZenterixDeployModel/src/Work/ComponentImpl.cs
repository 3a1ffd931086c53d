/*
 * Reads component entries from deploy.xml in the working directory, turns each into a ComInfo and
 * keeps them by name in one shared singleton map. Entries not marked delay are loaded during
 * InitStart by loading their assembly and calling a static factory method; delayed ones are loaded
 * the first time GetComponent asks for them. GetComponent is also handed to
 * IZenterixComponent.GetComAction so other code can look components up by name. Failures are
 * posted as TafLog messages through CommImpl or silently dropped.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Zenterix.DeployModel.Work
{
    internal class ComInfo
    {
        public string sClass { get; set; }
        public string sFunc { get; set; }
        public string sDll { get; set; }
        public Boolean bDelay { get; set; }
        public Zenterix.Component.IZenterixComponent ICom { get; set; }
        /// <summary>
        /// Filled only for entries that have child elements; each child inherits any class, func,
        /// delay or dll attribute it leaves out from its parent.
        /// </summary>
        public Dictionary<string, ComInfo> vComInfo { get; set; }
    }
    //加载组件实现
    internal class ComponentImpl
    {
        private static ComponentImpl _impl;
        public static ComponentImpl Impl 
        { 
            get
            { 
                // Created on first access; every caller then shares the same map of components.
                return _impl ?? (_impl = new ComponentImpl()); 
            }
            private set
            {
                ;
            }
        }
        private Dictionary<string, ComInfo> _dictComponent = new Dictionary<string, ComInfo>();
        private ComponentImpl() { }
        public void InitStart()
        {
            try
            {
                XmlDocument xYML = new XmlDocument();
                xYML.Load("deploy.xml");
                // A missing root element throws here, so nothing loads, GetComAction stays unset
                // and only the log message is posted.
                foreach (XmlNode node in xYML.SelectSingleNode("root").ChildNodes)
                {
                    _xamlToComponentInfo(node);
                }
                foreach (var item in _dictComponent)
                {
                    if (!item.Value.bDelay)
                    {
                        _loadComponent(item.Value);
                    }
                }
                // Assigned only after the eager loads finish and skipped if anything above throws.
                Zenterix.Component.IZenterixComponent.GetComAction = GetComponent;
            }
            catch (Exception ex)
            {
                TafLog tLog = new TafLog("InitStart " + ex.Message, true);
                CommImpl.Impl.PostMessage(tLog);
            }
        }
        private void _xamlToComponentInfo(XmlNode v)
        {
            try
            {
                // A missing name or dll attribute, an unparsable delay value or a name already in
                // the map throws, and the empty catch drops the whole entry without logging.
                string sName = v.Attributes["name"].Value;
                ComInfo info = new ComInfo();
                info.sClass = v.Attributes["class"] != null ? v.Attributes["class"].Value : "";
                info.sFunc = v.Attributes["func"] != null ? v.Attributes["func"].Value : "";
                info.bDelay = v.Attributes["delay"] != null ? System.Boolean.Parse(v.Attributes["delay"].Value) : false;
                // Joined by plain string concatenation, so a working directory of C:\app and
                // dll="\x.dll" give C:\app\x.dll.
                info.sDll = System.Environment.CurrentDirectory + v.Attributes["dll"].Value;
                if (v.ChildNodes.Count > 0)
                {
                    info.vComInfo = new Dictionary<string, ComInfo>();
                    foreach (XmlNode node in v.ChildNodes)
                    {
                        // Skips comments and text between child elements, which have no attributes
                        // to read.
                        if (node.NodeType != XmlNodeType.Element)
                            continue;
                        string k = node.Attributes["name"].Value;
                        ComInfo vinfo = new ComInfo();
                        vinfo.sClass = node.Attributes["class"] != null ? node.Attributes["class"].Value : info.sClass;
                        vinfo.sFunc = node.Attributes["func"] != null ? node.Attributes["func"].Value : info.sFunc;
                        vinfo.bDelay = node.Attributes["delay"] != null ? System.Boolean.Parse(node.Attributes["delay"].Value) : info.bDelay;
                        vinfo.sDll = node.Attributes["dll"] != null ? System.Environment.CurrentDirectory + node.Attributes["dll"].Value : info.sDll;
                        info.vComInfo.Add(k, vinfo);
                    }
                }
                _dictComponent.Add(sName, info);
            }
            catch { }
        }
        private void _loadComponent(ComInfo info)
        {
            try
            {
                Assembly asm = Assembly.LoadFile(info.sDll);
                // Forces every type in the assembly to load, so a type load failure surfaces here
                // and is logged by the catch below.
                asm.GetTypes();
                // An unknown class name yields null and throws, which is logged; the method is
                // invoked with no target or arguments, so it must be static and parameterless.
                MethodInfo mi = asm.GetType(info.sClass).GetMethod(info.sFunc);
                if (mi != null)
                {
                    // A result that is not an IZenterixComponent leaves ICom null and logs
                    // nothing.
                    info.ICom = mi.Invoke(null, null) as Zenterix.Component.IZenterixComponent;
                    if (info.ICom != null)
                    {
                        TafLog tLog = new TafLog("load: " + info.sDll, false);
                        CommImpl.Impl.PostMessage(tLog);
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog tLog = new TafLog("_loadComponent " + ex.Message, true);
                CommImpl.Impl.PostMessage(tLog);
            }
        }
        public Zenterix.Component.IZenterixComponent GetComponent(string sName)
        {
            Zenterix.Component.IZenterixComponent ICom = null;
            if (_dictComponent.ContainsKey(sName))
            {
                // Retries the load on every call while ICom is still null; unknown names return
                // null.
                if (_dictComponent[sName].ICom == null) _loadComponent(_dictComponent[sName]);
                ICom = _dictComponent[sName].ICom;
            }
            return ICom;
        }
    }
}
