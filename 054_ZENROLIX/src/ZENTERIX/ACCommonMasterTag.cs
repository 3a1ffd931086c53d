/*
 * Describes one display tag: an id, a show-type code, a detail type, a name, two image addresses
 * and a free-form string map. It serializes that tag with Jce. WriteTo and ReadFrom walk tags 0
 * through 6 in declaration order, and Display prints the same seven fields. Adding a field means
 * giving it a new tag in all three methods.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    
    
    /// <summary>
    /// 标签单元
    /// </summary>
    public sealed class ACCommonMasterTag : Wup.Jce.JceStruct
    {
        private string _sId = "";
        
        /// <summary>
        /// Property: sId
        /// Metadata: 
        /// 标签Id
        /// </summary>
        public string sId
        {
            get
            {
                return this._sId;
            }
            set
            {
                this._sId = value;
            }
        }
        
        /// <summary>
        /// The setter stores any int without checking it against the listed codes, so an unlisted
        /// value passes through serialization unchanged and its meaning is left to whoever renders
        /// the tag.
        /// </summary>
        private int _iShowType;
        
        /// <summary>
        /// Property: iShowType
        /// Metadata: 
        /// 标签展示类型
        /// 0、小头像
        /// 1、类型+小头像
        /// 2、名称+小头像
        /// 3、类型+名称+小头像
        /// 4、类型+名称+小头像+展开更多
        /// 9、类型（为了让GameZone、ExtTag、TabTag类型的标签能够都展现）
        /// 10、名称（为了让GameZone、ExtTag、TabTag类型的标签能够都展现）
        /// 11、类型+名称（为了让GameZone、ExtTag、TabTag类型的标签能够都展现）
        /// </summary>
        public int iShowType
        {
            get
            {
                return this._iShowType;
            }
            set
            {
                this._iShowType = value;
            }
        }
        
        /// <summary>
        /// Like the other string fields, starts as an empty string instead of null, so a freshly
        /// built tag carries text in every string slot until a caller assigns null.
        /// </summary>
        private string _sDetailType = "";
        
        /// <summary>
        /// Property: sDetailType
        /// Metadata: 
        /// 标签类型 XXX_tag
        /// </summary>
        public string sDetailType
        {
            get
            {
                return this._sDetailType;
            }
            set
            {
                this._sDetailType = value;
            }
        }
        
        private string _sName = "";
        
        /// <summary>
        /// Property: sName
        /// Metadata: 
        /// 标签名字
        /// </summary>
        public string sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }
        
        private string _sIconUrl = "";
        
        /// <summary>
        /// Property: sIconUrl
        /// Metadata: 
        /// 标签小icon
        /// </summary>
        public string sIconUrl
        {
            get
            {
                return this._sIconUrl;
            }
            set
            {
                this._sIconUrl = value;
            }
        }
        
        private string _sImageUrl = "";
        
        /// <summary>
        /// Property: sImageUrl
        /// Metadata: 
        /// 标签小图
        /// </summary>
        public string sImageUrl
        {
            get
            {
                return this._sImageUrl;
            }
            set
            {
                this._sImageUrl = value;
            }
        }
        
        /// <summary>
        /// Metadata: 
        /// 标签拓展信息
        /// </summary>
        public Dictionary<string, string> mpExtra
        {
            // Unlike the string fields, this map has no initializer and stays null until it is
            // assigned or filled by ReadFrom, so code adding entries must create it first.
            get;
            set;
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sId, 0, false);
            _os.Write(this.iShowType, 1);
            _os.Write(this.sDetailType, 2, false);
            _os.Write(this.sName, 3, false);
            _os.Write(this.sIconUrl, 4, false);
            _os.Write(this.sImageUrl, 5, false);
            // The whole map goes out as a single entry on tag 6; encoding its keys and values is
            // left to the stream.
            _os.Write(this.mpExtra, 6);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the field's current value as the fallback when the tag is missing,
            // so a message lacking tag 5 leaves sImageUrl as it was.
            this.sId = _is.Read(this.sId, 0, false);
            this.iShowType = _is.Read(this.iShowType, 1, false);
            this.sDetailType = _is.Read(this.sDetailType, 2, false);
            this.sName = _is.Read(this.sName, 3, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 4, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 5, false);
            // The value Read returns has to be cast back to Dictionary<string, string>, and its
            // key and value types must match what the sender wrote under tag 6.
            this.mpExtra = ((System.Collections.Generic.Dictionary<string, string>)(_is.Read(this.mpExtra, 6, false)));
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // The _level argument is handed to JceDisplayer as the nesting depth for this struct's
            // output, and fields are listed in tag order.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sId, "sId");
            _ds.Display(this.iShowType, "iShowType");
            _ds.Display(this.sDetailType, "sDetailType");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIconUrl, "sIconUrl");
            _ds.Display(this.sImageUrl, "sImageUrl");
            _ds.Display(this.mpExtra, "mpExtra");
        }
    }
}
