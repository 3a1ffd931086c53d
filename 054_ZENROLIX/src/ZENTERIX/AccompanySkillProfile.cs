/*
 * Holds the table-wide description of one skill: id, name, icon, description, level, unit, game
 * zone and remark tags. These are serialized on Jce tags 0 to 7 in declaration order.
 * AccompanyMasterSkillDetail nests it as tBase next to a master's own AccompanyMasterSkillProfile,
 * so the shared skill data and a master's data for it travel side by side.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    
    
    /// <summary>
    /// 技能（表格唯一的）
    /// </summary>
    public sealed class AccompanySkillProfile : Wup.Jce.JceStruct
    {
        private int _iId;
        
        /// <summary>
        /// Property: iId
        /// Metadata: 
        /// 技能ID
        /// </summary>
        public int iId
        {
            get
            {
                return this._iId;
            }
            set
            {
                this._iId = value;
            }
        }
        
        private string _sName = "";
        
        /// <summary>
        /// Property: sName
        /// Metadata: 
        /// 技能名称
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
        
        private string _sIcon = "";
        
        /// <summary>
        /// Property: sIcon
        /// Metadata: 
        /// 技能图标
        /// </summary>
        public string sIcon
        {
            get
            {
                return this._sIcon;
            }
            set
            {
                this._sIcon = value;
            }
        }
        
        private string _sDesc = "";
        
        /// <summary>
        /// Property: sDesc
        /// Metadata: 
        /// 技能介绍
        /// </summary>
        public string sDesc
        {
            get
            {
                return this._sDesc;
            }
            set
            {
                this._sDesc = value;
            }
        }
        
        /// <summary>
        /// This sLevel and the sLevel in AccompanyMasterSkillProfile are separate strings, and
        /// nothing in either class keeps them equal.
        /// </summary>
        private string _sLevel = "";
        
        /// <summary>
        /// Property: sLevel
        /// Metadata: 
        /// 技能等级
        /// </summary>
        public string sLevel
        {
            get
            {
                return this._sLevel;
            }
            set
            {
                this._sLevel = value;
            }
        }
        
        /// <summary>
        /// Free text that this class stores and serializes without reading it.
        /// </summary>
        private string _sUnit = "";
        
        /// <summary>
        /// Property: sUnit
        /// Metadata: 
        /// 技能单位
        /// </summary>
        public string sUnit
        {
            get
            {
                return this._sUnit;
            }
            set
            {
                this._sUnit = value;
            }
        }
        
        /// <summary>
        /// A single string, while AccompanyOrderRequirement.vGameZone is a list; matching one
        /// against the other is left to the code that performs the search.
        /// </summary>
        private string _sGameZone = "";
        
        /// <summary>
        /// Property: sGameZone
        /// Metadata: 
        /// 技能赛区
        /// </summary>
        public string sGameZone
        {
            get
            {
                return this._sGameZone;
            }
            set
            {
                this._sGameZone = value;
            }
        }
        
        /// <summary>
        /// Property: vRemarkTags
        /// Metadata: 
        /// 陪练师维度发单备注tag列表
        /// </summary>
        public List<string> vRemarkTags
        {
            // Null until assigned or read, unlike the string fields, which start as empty strings.
            get;
            set;
        }
        
        /// <summary>
        /// Tag 0 goes through the int overload and tags 1 to 6 through the string overload with its
        /// extra false argument; tag 7 writes the list.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sName, 1, false);
            _os.Write(this.sIcon, 2, false);
            _os.Write(this.sDesc, 3, false);
            _os.Write(this.sLevel, 4, false);
            _os.Write(this.sUnit, 5, false);
            _os.Write(this.sGameZone, 6, false);
            _os.Write(this.vRemarkTags, 7);
        }
        
        /// <summary>
        /// Each read falls back to the field's current value, so decoding into an existing instance
        /// only overwrites fields whose tags are present.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sIcon = _is.Read(this.sIcon, 2, false);
            this.sDesc = _is.Read(this.sDesc, 3, false);
            this.sLevel = _is.Read(this.sLevel, 4, false);
            this.sUnit = _is.Read(this.sUnit, 5, false);
            this.sGameZone = _is.Read(this.sGameZone, 6, false);
            // The remark tag list has to be cast back to List<string> after Read.
            this.vRemarkTags = ((System.Collections.Generic.List<string>)(_is.Read(this.vRemarkTags, 7, false)));
        }
        
        /// <summary>
        /// Prints all eight fields in tag order, each under its property name.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIcon, "sIcon");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.sLevel, "sLevel");
            _ds.Display(this.sUnit, "sUnit");
            _ds.Display(this.sGameZone, "sGameZone");
            _ds.Display(this.vRemarkTags, "vRemarkTags");
        }
    }
}
