/*
 * Carries the state of one complaint case: its id, the customer's and the master's complaint
 * details, a status code and a per-user history of choices. All five fields travel on Jce tags 0
 * to 4, in declaration order, in WriteTo, ReadFrom and Display. The history values are
 * ACComplainOptRecord structs, so each one is encoded through that type's own WriteTo and ReadFrom
 * inside tag 4.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    
    
    /// <summary>
    /// 申诉相关
    /// </summary>
    public sealed class ACComplainInfo : Wup.Jce.JceStruct
    {
        private string _sId = "";
        
        /// <summary>
        /// Property: sId
        /// Metadata: 
        /// 申诉Id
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
        /// Metadata: 
        /// 用户申诉信息
        /// </summary>
        public ACUserComplainInfo tCustomerCInfo
        {
            // tCustomerCInfo and tMasterCInfo share one type but travel on separate tags 1 and 2,
            // so swapping the tags would silently swap the customer and master sides on the peer.
            get;
            set;
        }
        
        /// <summary>
        /// Metadata: 
        /// 陪玩师申诉信息
        /// </summary>
        public ACUserComplainInfo tMasterCInfo
        {
            get;
            set;
        }
        
        /// <summary>
        /// iStatus accepts any int, and no transition between the listed states is enforced here.
        /// The order in which a case moves through them is decided by whatever sets the field.
        /// </summary>
        private int _iStatus;
        
        /// <summary>
        /// Property: iStatus
        /// Metadata: 
        /// 当前处理状态(完成之后无需推送)
        /// 0：用户申诉待完成
        /// 1：陪玩师申诉待完成
        /// 2：用户选择，待网管介入
        /// 3：陪玩师选择，待网管介入
        /// 4：申诉完结
        /// 5：系统剔除
        /// </summary>
        public int iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }
        
        /// <summary>
        /// Metadata: 
        /// 申诉选择记录
        /// key[uid],value[0:不申诉；1：申诉]
        /// </summary>
        public Dictionary<long, ACComplainOptRecord> mHistory
        {
            // Keyed by uid, so one user has at most one record in the map. The record's own lUid
            // is stored as well, and nothing here keeps the key and lUid in agreement.
            get;
            set;
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sId, 0, false);
            _os.Write(this.tCustomerCInfo, 1);
            _os.Write(this.tMasterCInfo, 2);
            _os.Write(this.iStatus, 3);
            _os.Write(this.mHistory, 4);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.tCustomerCInfo = ((ACUserComplainInfo)(_is.Read(this.tCustomerCInfo, 1, false)));
            this.tMasterCInfo = ((ACUserComplainInfo)(_is.Read(this.tMasterCInfo, 2, false)));
            this.iStatus = _is.Read(this.iStatus, 3, false);
            // The history map is cast back from Read like the nested structs. If tag 4 is absent,
            // mHistory keeps its current value, which is null on a new instance.
            this.mHistory = ((System.Collections.Generic.Dictionary<long, ACComplainOptRecord>)(_is.Read(this.mHistory, 4, false)));
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sId, "sId");
            _ds.Display(this.tCustomerCInfo, "tCustomerCInfo");
            _ds.Display(this.tMasterCInfo, "tMasterCInfo");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.mHistory, "mHistory");
        }
    }
}
