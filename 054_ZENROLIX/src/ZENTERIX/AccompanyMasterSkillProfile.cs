/*
 * Holds one master's offer of one skill: owner uid, skill id, level, order count, price, voice
 * intro and its length, licence video, rating, introduction, discount info, two tag lists and a
 * distinct-customer count. WriteTo and ReadFrom walk tags 0 through 13 in declaration order, and
 * Display prints the same fields. A new field needs the next free tag in all three methods.
 * AccompanyMasterSkillDetail nests the whole layout inside one of its own tags as tStat.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    
    
    /// <summary>
    /// 技能（陪练师唯一的）
    /// </summary>
    public sealed class AccompanyMasterSkillProfile : Wup.Jce.JceStruct
    {
        /// <summary>
        /// The pair of lMasterUid and iSkillId ties this record to one master and one skill; this
        /// class does not enforce uniqueness of that pair.
        /// </summary>
        private long _lMasterUid;
        
        /// <summary>
        /// Property: lMasterUid
        /// Metadata: 
        /// 陪练师UID
        /// </summary>
        public long lMasterUid
        {
            get
            {
                return this._lMasterUid;
            }
            set
            {
                this._lMasterUid = value;
            }
        }
        
        private int _iSkillId;
        
        /// <summary>
        /// Property: iSkillId
        /// Metadata: 
        /// 技能ID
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
        /// iOrderCount and iCustomerCount are independent counters. No relation between them, such
        /// as customers not exceeding orders, is checked here.
        /// </summary>
        private int _iOrderCount;
        
        /// <summary>
        /// Property: iOrderCount
        /// Metadata: 
        /// 该技能陪练被约次数
        /// </summary>
        public int iOrderCount
        {
            get
            {
                return this._iOrderCount;
            }
            set
            {
                this._iOrderCount = value;
            }
        }
        
        /// <summary>
        /// No unit or scale is defined for the price in this class. Sorting on it compares raw
        /// ints, so every producer must use the same unit.
        /// </summary>
        private int _iPrice;
        
        /// <summary>
        /// Property: iPrice
        /// Metadata: 
        /// 该技能价格(可用于排序)
        /// </summary>
        public int iPrice
        {
            get
            {
                return this._iPrice;
            }
            set
            {
                this._iPrice = value;
            }
        }
        
        private string _sVoiceIntro = "";
        
        /// <summary>
        /// Property: sVoiceIntro
        /// Metadata: 
        /// 技能语音地址
        /// </summary>
        public string sVoiceIntro
        {
            get
            {
                return this._sVoiceIntro;
            }
            set
            {
                this._sVoiceIntro = value;
            }
        }
        
        /// <summary>
        /// Metadata: 
        /// 技能相关标签
        /// </summary>
        public List<AccompanyTag> vTags
        {
            // vTags and vExtTag both hold AccompanyTag items but travel on different tags, 6 and
            // 12, so moving an item between the lists changes where it is written.
            get;
            set;
        }
        
        /// <summary>
        /// Kept apart from sVoiceIntro: the class does not check that a voice address comes with a
        /// nonzero length, or the reverse.
        /// </summary>
        private int _iVoiceLength;
        
        /// <summary>
        /// Property: iVoiceLength
        /// Metadata: 
        /// 语音标签长度（秒）
        /// </summary>
        public int iVoiceLength
        {
            get
            {
                return this._iVoiceLength;
            }
            set
            {
                this._iVoiceLength = value;
            }
        }
        
        private string _sSkillLicense = "";
        
        /// <summary>
        /// Property: sSkillLicense
        /// Metadata: 
        /// 技能认证视频
        /// </summary>
        public string sSkillLicense
        {
            get
            {
                return this._sSkillLicense;
            }
            set
            {
                this._sSkillLicense = value;
            }
        }
        
        /// <summary>
        /// The rating scale is not fixed here. 0 is also what an unset field, or a missing tag 9 on
        /// a new instance, leaves behind.
        /// </summary>
        private int _iStar;
        
        /// <summary>
        /// Property: iStar
        /// Metadata: 
        /// 技能评分
        /// </summary>
        public int iStar
        {
            get
            {
                return this._iStar;
            }
            set
            {
                this._iStar = value;
            }
        }
        
        private string _sIntroduce = "";
        
        /// <summary>
        /// Property: sIntroduce
        /// Metadata: 
        /// 技能介绍
        /// </summary>
        public string sIntroduce
        {
            get
            {
                return this._sIntroduce;
            }
            set
            {
                this._sIntroduce = value;
            }
        }
        
        /// <summary>
        /// Metadata: 
        /// 打折/限时部分
        /// </summary>
        public ACDiscountsPriceInfo tDiscountsInfo
        {
            // A nested discount struct, null until assigned or read, and written as one embedded
            // struct under tag 11.
            get;
            set;
        }
        
        /// <summary>
        /// Metadata: 
        /// 技能额外标签
        /// </summary>
        public List<AccompanyTag> vExtTag
        {
            get;
            set;
        }
        
        private int _iCustomerCount;
        
        /// <summary>
        /// Property: iCustomerCount
        /// Metadata: 
        /// 该技能不重复用户数
        /// </summary>
        public int iCustomerCount
        {
            get
            {
                return this._iCustomerCount;
            }
            set
            {
                this._iCustomerCount = value;
            }
        }
        
        /// <summary>
        /// Tags follow declaration order from 0 to 13. Strings use the three-argument Write, while
        /// numbers, lists and the nested struct use two arguments.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lMasterUid, 0);
            _os.Write(this.iSkillId, 1);
            _os.Write(this.sLevel, 2, false);
            _os.Write(this.iOrderCount, 3);
            _os.Write(this.iPrice, 4);
            _os.Write(this.sVoiceIntro, 5, false);
            _os.Write(this.vTags, 6);
            _os.Write(this.iVoiceLength, 7);
            _os.Write(this.sSkillLicense, 8, false);
            _os.Write(this.iStar, 9);
            _os.Write(this.sIntroduce, 10, false);
            _os.Write(this.tDiscountsInfo, 11);
            _os.Write(this.vExtTag, 12);
            _os.Write(this.iCustomerCount, 13);
        }
        
        /// <summary>
        /// Every read passes false, so each tag is optional on input and a missing field keeps its
        /// current value. For example, iCustomerCount stays 0 on a new instance decoded from a
        /// message that lacks tag 13.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lMasterUid = _is.Read(this.lMasterUid, 0, false);
            this.iSkillId = _is.Read(this.iSkillId, 1, false);
            this.sLevel = _is.Read(this.sLevel, 2, false);
            this.iOrderCount = _is.Read(this.iOrderCount, 3, false);
            this.iPrice = _is.Read(this.iPrice, 4, false);
            this.sVoiceIntro = _is.Read(this.sVoiceIntro, 5, false);
            this.vTags = ((System.Collections.Generic.List<AccompanyTag>)(_is.Read(this.vTags, 6, false)));
            this.iVoiceLength = _is.Read(this.iVoiceLength, 7, false);
            this.sSkillLicense = _is.Read(this.sSkillLicense, 8, false);
            this.iStar = _is.Read(this.iStar, 9, false);
            this.sIntroduce = _is.Read(this.sIntroduce, 10, false);
            // The nested struct and both lists come back from Read and are cast to their declared
            // types.
            this.tDiscountsInfo = ((ACDiscountsPriceInfo)(_is.Read(this.tDiscountsInfo, 11, false)));
            this.vExtTag = ((System.Collections.Generic.List<AccompanyTag>)(_is.Read(this.vExtTag, 12, false)));
            this.iCustomerCount = _is.Read(this.iCustomerCount, 13, false);
        }
        
        /// <summary>
        /// Fields are printed in tag order with their property names, so the output lines up with
        /// the wire layout.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lMasterUid, "lMasterUid");
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.sLevel, "sLevel");
            _ds.Display(this.iOrderCount, "iOrderCount");
            _ds.Display(this.iPrice, "iPrice");
            _ds.Display(this.sVoiceIntro, "sVoiceIntro");
            _ds.Display(this.vTags, "vTags");
            _ds.Display(this.iVoiceLength, "iVoiceLength");
            _ds.Display(this.sSkillLicense, "sSkillLicense");
            _ds.Display(this.iStar, "iStar");
            _ds.Display(this.sIntroduce, "sIntroduce");
            _ds.Display(this.tDiscountsInfo, "tDiscountsInfo");
            _ds.Display(this.vExtTag, "vExtTag");
            _ds.Display(this.iCustomerCount, "iCustomerCount");
        }
    }
}
