/*
 * Describes a search for masters: a skill id, accepted levels, a price range, gender, game zones,
 * a remark, a price list, a skill name for reporting and remark tags. Ten fields travel on Jce
 * tags 0 to 9, but tag order differs from declaration order: sRemark is tag 5, sSkillName tag 6
 * and vGameZone tag 7. WriteTo, ReadFrom and Display all follow tag order.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    
    
    /// <summary>
    /// 语音语音陪玩师搜索需求
    /// </summary>
    public sealed class AccompanyOrderRequirement : Wup.Jce.JceStruct
    {
        private int _iSkillId;
        
        /// <summary>
        /// Property: iSkillId
        /// Metadata: 
        /// 技能id
        /// </summary>
        public int iSkillId
        {
            get
            {
                return this._iSkillId;
            }
            set
            {
                this._iSkillId = value;
            }
        }
        
        /// <summary>
        /// Metadata: 
        /// 技能等级
        /// 自由格式s1、等级1s2、等级2……
        /// </summary>
        public List<string> vSkillLevel
        {
            get;
            set;
        }
        
        /// <summary>
        /// Both bounds start at the int default 0, not -1, so a caller who wants no limit must set
        /// -1 explicitly. The class does not check that the minimum is at most the maximum, or that
        /// either bound is a multiple of any step.
        /// </summary>
        private int _iMinPrice;
        
        /// <summary>
        /// Property: iMinPrice
        /// Metadata: 
        /// 价格下限
        /// 价格为一个区间距，-1为不限，必须为最小粒度的N倍
        /// </summary>
        public int iMinPrice
        {
            get
            {
                return this._iMinPrice;
            }
            set
            {
                this._iMinPrice = value;
            }
        }
        
        private int _iMaxPrice;
        
        /// <summary>
        /// Property: iMaxPrice
        /// Metadata: 
        /// 价格上限
        /// 价格为一个区间距，-1为不限，必须为最小粒度的N倍
        /// </summary>
        public int iMaxPrice
        {
            get
            {
                return this._iMaxPrice;
            }
            set
            {
                this._iMaxPrice = value;
            }
        }
        
        /// <summary>
        /// No value list for gender is defined in this class, and an unset field sends 0.
        /// </summary>
        private int _iGender;
        
        /// <summary>
        /// Property: iGender
        /// Metadata: 
        /// 性别
        /// </summary>
        public int iGender
        {
            get
            {
                return this._iGender;
            }
            set
            {
                this._iGender = value;
            }
        }
        
        /// <summary>
        /// Property: vGameZone
        /// Metadata: 
        /// 框架赛区 目前仅支持冠军技能用户可排序选择哪个赛区服务选择否
        /// 默认搜索用户配置服务赛区
        /// </summary>
        public List<string> vGameZone
        {
            get;
            set;
        }
        
        private string _sRemark = "";
        
        /// <summary>
        /// Property: sRemark
        /// Metadata: 
        /// 备注
        /// </summary>
        public string sRemark
        {
            get
            {
                return this._sRemark;
            }
            set
            {
                this._sRemark = value;
            }
        }
        
        /// <summary>
        /// Metadata: 
        /// </summary>
        public List<int> vPrice
        {
            // vPrice has no description and travels on tag 8, separately from the min and max
            // bounds. Nothing ties its entries to that range.
            get;
            set;
        }
        
        private string _sSkillName = "";
        
        /// <summary>
        /// Property: sSkillName
        /// Metadata: 
        /// 陪练类型名(用来上报和路由看板使用,用于不同搜索方式路由异常监控)
        /// </summary>
        public string sSkillName
        {
            get
            {
                return this._sSkillName;
            }
            set
            {
                this._sSkillName = value;
            }
        }
        
        /// <summary>
        /// Property: vRemarkTags
        /// Metadata: 
        /// 备注Tag
        /// </summary>
        public List<string> vRemarkTags
        {
            get;
            set;
        }
        
        /// <summary>
        /// Writes follow tag numbers, not field position, so vGameZone, declared before sRemark,
        /// goes out after sSkillName. Compatibility with the peer depends on these numbers alone.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iSkillId, 0);
            _os.Write(this.vSkillLevel, 1);
            _os.Write(this.iMinPrice, 2);
            _os.Write(this.iMaxPrice, 3);
            _os.Write(this.iGender, 4);
            _os.Write(this.sRemark, 5, false);
            _os.Write(this.sSkillName, 6, false);
            _os.Write(this.vGameZone, 7);
            _os.Write(this.vPrice, 8);
            _os.Write(this.vRemarkTags, 9);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iSkillId = _is.Read(this.iSkillId, 0, false);
            this.vSkillLevel = ((System.Collections.Generic.List<string>)(_is.Read(this.vSkillLevel, 1, false)));
            this.iMinPrice = _is.Read(this.iMinPrice, 2, false);
            this.iMaxPrice = _is.Read(this.iMaxPrice, 3, false);
            this.iGender = _is.Read(this.iGender, 4, false);
            this.sRemark = _is.Read(this.sRemark, 5, false);
            this.sSkillName = _is.Read(this.sSkillName, 6, false);
            // Reads mirror WriteTo's order, and every tag is optional, so a message without tag 7
            // leaves vGameZone as it was, which is null on a new instance.
            this.vGameZone = ((System.Collections.Generic.List<string>)(_is.Read(this.vGameZone, 7, false)));
            // vPrice is cast to List<int> while the other lists are List<string>, and each element
            // type must match what the sender wrote.
            this.vPrice = ((System.Collections.Generic.List<int>)(_is.Read(this.vPrice, 8, false)));
            this.vRemarkTags = ((System.Collections.Generic.List<string>)(_is.Read(this.vRemarkTags, 9, false)));
        }
        
        /// <summary>
        /// Display also uses tag order, so its output lists sRemark and sSkillName before
        /// vGameZone.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.vSkillLevel, "vSkillLevel");
            _ds.Display(this.iMinPrice, "iMinPrice");
            _ds.Display(this.iMaxPrice, "iMaxPrice");
            _ds.Display(this.iGender, "iGender");
            _ds.Display(this.sRemark, "sRemark");
            _ds.Display(this.sSkillName, "sSkillName");
            _ds.Display(this.vGameZone, "vGameZone");
            _ds.Display(this.vPrice, "vPrice");
            _ds.Display(this.vRemarkTags, "vRemarkTags");
        }
    }
}
