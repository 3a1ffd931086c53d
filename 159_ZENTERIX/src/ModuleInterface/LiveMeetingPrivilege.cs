/*
 * Defines the wire messages for listing a live room's actions and for invoking one. GetActionsReq
 * names an action type, and GetActionsRsp returns that type together with a list of Action
 * entries, each holding a context string, a description, a hover notice and three icon paths.
 * ActionReq and ActionRsp share one layout: an action type, a context string and a raw byte
 * payload. Every type writes its fields in WriteTo under fixed numeric tags, reads the same tags
 * back in ReadFrom, and prints them through a JceDisplayer in Display. The three methods of a type
 * must agree on every tag, or a round trip loses or misplaces fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
    /// <summary>
    /// 获取直播间功能
    /// </summary>
    public sealed class GetActionsReq : Wup.Jce.JceStruct
    {
        /// <summary>
        ///功能点类型
        /// </summary>
        public int iAction { get; set; }
        /// <summary>
        /// iAction is the only field and goes out under tag 0, the same tag ReadFrom looks for.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAction, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current value is passed in as the fallback and the field is marked not required.
            // A stream without tag 0 therefore leaves iAction as it was, which is 0 on a fresh
            // instance.
            iAction = _is.Read(iAction, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            // Display appends the field under its name at nesting level _level and changes no
            // data.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAction, "iAction");
        }
    }

    /// <summary>
    /// 获取直播间功能
    /// </summary>
    public sealed class GetActionsRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        ///功能点类型
        ///
        /// </summary>
        public int iAction { get; set; }

        /// <summary>
        ///功能列表
        ///
        /// </summary>
        public List<ModuleInterface.Action> actions { get; set; }
        /// <summary>
        /// actions has no initializer, so it stays null until a caller assigns it or ReadFrom fills
        /// it. It is written under tag 1, after iAction at tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAction, 0);
            // The (object) cast makes the call bind to the object-typed Write overload for the
            // list.
            _os.Write((object)actions, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iAction = _is.Read(iAction, 0, false);
            // The generic Read takes the existing list, which may be null, as the fallback for an
            // absent tag 1, and its result is cast back to the concrete list type.
            actions = (List<ModuleInterface.Action>)_is.Read<List<ModuleInterface.Action>>(actions, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAction, "iAction");
            // The generic Display overload prints each Action in the list under the name
            // "actions".
            _ds.Display<ModuleInterface.Action>(actions, "actions");
        }
    }

    /// <summary>
    /// 功能点
    /// </summary>
    public sealed class Action : Wup.Jce.JceStruct
    {
        /// <summary>
        ///请求透传业务字段
        ///[c++]Json格式
        /// </summary>
        private string _actionContext = "";
        /// <summary>
        /// All six string properties in Action are backed by fields set to "", so a fresh Action
        /// holds empty strings rather than nulls.
        /// </summary>
        public string actionContext
        {
            get
            {
                return _actionContext;
            }
            set
            {
                _actionContext = value;
            }
        }

        private string _strDesc = "";
        public string strDesc
        {
            get
            {
                return _strDesc;
            }
            set
            {
                _strDesc = value;
            }
        }

        private string _strHoverNotice = "";
        public string strHoverNotice
        {
            get
            {
                return _strHoverNotice;
            }
            set
            {
                _strHoverNotice = value;
            }
        }

        private string _icoPath = "";
        public string icoPath
        {
            get
            {
                return _icoPath;
            }
            set
            {
                _icoPath = value;
            }
        }

        private string _icoPathHover = "";
        public string icoPathHover
        {
            get
            {
                return _icoPathHover;
            }
            set
            {
                _icoPathHover = value;
            }
        }

        private string _icoPathPress = "";
        public string icoPathPress
        {
            get
            {
                return _icoPathPress;
            }
            set
            {
                _icoPathPress = value;
            }
        }
        /// <summary>
        /// The tags run 0 to 5 in declaration order, from actionContext at 0 to icoPathPress at 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(actionContext, 0, false);
            _os.Write(strDesc, 1, false);
            _os.Write(strHoverNotice, 2, false);
            _os.Write(icoPath, 3, false);
            _os.Write(icoPathHover, 4, false);
            _os.Write(icoPathPress, 5, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each field is read from the tag it was written with. When a tag is absent the field
            // keeps its current string, which starts out empty.
            actionContext = _is.Read(actionContext, 0, false);
            strDesc = _is.Read(strDesc, 1, false);
            strHoverNotice = _is.Read(strHoverNotice, 2, false);
            icoPath = _is.Read(icoPath, 3, false);
            icoPathHover = _is.Read(icoPathHover, 4, false);
            icoPathPress = _is.Read(icoPathPress, 5, false);
        }
        /// <summary>
        /// The fields print in the same order as their tags, which makes a dump easy to match
        /// against the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(actionContext, "actionContext");
            _ds.Display(strDesc, "strDesc");
            _ds.Display(strHoverNotice, "strHoverNotice");
            _ds.Display(icoPath, "icoPath");
            _ds.Display(icoPathHover, "icoPathHover");
            _ds.Display(icoPathPress, "icoPathPress");
        }
    }

    /// <summary>
    /// 处理动作请求
    /// </summary>
    public sealed class ActionReq : Wup.Jce.JceStruct
    {
        /// <summary>
        ///动作类型
        /// </summary>
        public int iAction { get; set; }

        /// <summary>
        ///请求透传业务字段
        ///[c++]Json格式
        /// </summary>
        private string _actionContext = "";
        /// <summary>
        /// actionContext starts as "" and travels as a string under tag 1.
        /// </summary>
        public string actionContext
        {
            get
            {
                return _actionContext;
            }
            set
            {
                _actionContext = value;
            }
        }

        /// <summary>
        ///请求透传业务字段
        /// </summary>
        public List<byte> param { get; set; }
        /// <summary>
        /// The layout is tag 0 for the action type, tag 1 for the context string and tag 2 for the
        /// byte list. param has no initializer and is null until it is set.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAction, 0);
            _os.Write(actionContext, 1, false);
            // param is passed to Write without an (object) cast, unlike the struct lists in this
            // file.
            _os.Write(param, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iAction = _is.Read(iAction, 0, false);
            actionContext = _is.Read(actionContext, 1, false);
            // For an absent tag 2, param falls back to its current value, which may be null.
            param = (List<byte>)_is.Read<List<byte>>(param, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAction, "iAction");
            _ds.Display(actionContext, "actionContext");
            _ds.Display<byte>(param, "param");
        }
    }

    /// <summary>
    /// 处理动作
    /// </summary>
    public sealed class ActionRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        ///动作类型
        /// </summary>
        public int iAction { get; set; }

        /// <summary>
        ///响应透传业务字段
        ///[c++]Json格式
        /// </summary>
        private string _actionContext = "";
        public string actionContext
        {
            get
            {
                return _actionContext;
            }
            set
            {
                _actionContext = value;
            }
        }

        /// <summary>
        ///响应透传业务字段
        /// </summary>
        public List<byte> param { get; set; }
        /// <summary>
        /// This is the same tag layout as ActionReq: action type at 0, context at 1, bytes at 2. A
        /// response can therefore be decoded with the same field mapping as its request.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAction, 0);
            _os.Write(actionContext, 1, false);
            _os.Write(param, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iAction = _is.Read(iAction, 0, false);
            actionContext = _is.Read(actionContext, 1, false);
            // Fields missing from the stream keep their current values: iAction 0, actionContext
            // "", param null on a fresh instance.
            param = (List<byte>)_is.Read<List<byte>>(param, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAction, "iAction");
            _ds.Display(actionContext, "actionContext");
            _ds.Display<byte>(param, "param");
        }
    }
}
