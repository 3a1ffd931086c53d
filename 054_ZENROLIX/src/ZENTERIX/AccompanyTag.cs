/*
 * A small tag record (numeric id, name and icon address) serialized on Jce tags 0, 1 and 2 and
 * shown by Display. AccompanyMasterSkillProfile keeps lists of these records in vTags and vExtTag.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 陪练技能等级所属标签
    /// </summary>
    public sealed class AccompanyTag : Wup.Jce.JceStruct
    {
        /// <summary>
        /// An int id defaulting to 0; nothing here keeps ids unique within a list.
        /// </summary>
        private int _iTagId;
        
        /// <summary>
        /// Property: iTagId
        /// Metadata: 
        /// 标签id
        /// </summary>
        public int iTagId
        {
            get
            {
                return this._iTagId;
            }
            set
            {
                this._iTagId = value;
            }
        }
        
        private string _sName = "";
        
        /// <summary>
        /// Property: sName
        /// Metadata: 
        /// 标签名称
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
        /// 标签图标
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
        
        /// <summary>
        /// Tag 0 carries the id and tags 1 and 2 the two strings. Renumbering them would break
        /// decoding by any peer using the current numbers.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iTagId, 0);
            _os.Write(this.sName, 1, false);
            _os.Write(this.sIconUrl, 2, false);
        }
        
        /// <summary>
        /// Missing tags leave fields at their current values, so a tag decoded from a message
        /// holding only tag 0 keeps its initial name and icon.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iTagId = _is.Read(this.iTagId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 2, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iTagId, "iTagId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIconUrl, "sIconUrl");
        }
    }
}
