/*
 * Defines the rebate calculation request, RebateCalculateInfo, and its result,
 * UserRebateObtainInfo, which embeds the request it answers at tag 0. Both types serialize through
 * WriteTo and ReadFrom with matching tag numbers and print through Display. UserRebateObtainInfo
 * is in turn nested inside PcSellModuleGoods at that struct's tag 7.
 */
using System.Text;
using Wup.Jce;

namespace PlayMallObtain {
	// 返佣计算传参
	public sealed class RebateCalculateInfo : JceStruct {
		/// <summary>
		/// Tags run 0 to 5 and then 7 to 10; tag 6 is neither written nor read here, so a peer must
		/// carry identity at tag 7.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.calculateId, 0, true);
			_os.Write(this.userUid, 1);
			_os.Write(this.profileUid, 2);
			_os.Write(this.sourceId, 3, true);
			_os.Write(this.mobile, 4, true);
			_os.Write(this.shopId, 5);
			_os.Write(this.identity, 7, true);
			// amount is a long, and the code gives no unit or scale for it.
			_os.Write(this.amount, 8);
			_os.Write(this.supplierProductId, 9, true);
			_os.Write(this.goodsType, 10);
		}
		
		public override void ReadFrom(JceInputStream _is) {
			// Each read falls back to the value already held when its tag is absent, so a freshly
			// built instance yields empty strings and zeros for missing fields.
			this.calculateId = _is.Read(this.calculateId, 0, false);
			this.userUid = _is.Read(this.userUid, 1, false);
			this.profileUid = _is.Read(this.profileUid, 2, false);
			this.sourceId = _is.Read(this.sourceId, 3, false);
			this.mobile = _is.Read(this.mobile, 4, false);
			this.shopId = _is.Read(this.shopId, 5, false);
			// This read uses tag 7 to match WriteTo; both sides must change together if it is
			// renumbered.
			this.identity = _is.Read(this.identity, 7, false);
			this.amount = _is.Read(this.amount, 8, false);
			this.supplierProductId = _is.Read(this.supplierProductId, 9, false);
			this.goodsType = _is.Read(this.goodsType, 10, false);
		}
		
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _d = new JceDisplayer(_os, _level);
			_d.Display(this.calculateId, "calculateId");
			_d.Display(this.userUid, "userUid");
			_d.Display(this.profileUid, "profileUid");
			_d.Display(this.sourceId, "sourceId");
			_d.Display(this.mobile, "mobile");
			_d.Display(this.shopId, "shopId");
			_d.Display(this.identity, "identity");
			_d.Display(this.amount, "amount");
			_d.Display(this.supplierProductId, "supplierProductId");
			_d.Display(this.goodsType, "goodsType");
		}
		
		#region 字段
		private string _calculateId = "";
		public string calculateId {
			get {
				return this._calculateId;
			}
			set {
				this._calculateId = value;
			}
		}
		private long _userUid;
		public long userUid {
			get {
				return this._userUid;
			}
			set {
				this._userUid = value;
			}
		}
		private long _profileUid;
		public long profileUid {
			get {
				return this._profileUid;
			}
			set {
				this._profileUid = value;
			}
		}
		private string _sourceId = "";
		public string sourceId {
			get {
				return this._sourceId;
			}
			set {
				this._sourceId = value;
			}
		}
		private string _mobile = "";
		public string mobile {
			get {
				return this._mobile;
			}
			set {
				this._mobile = value;
			}
		}
		private long _shopId;
		public long shopId {
			get {
				return this._shopId;
			}
			set {
				this._shopId = value;
			}
		}
		private string _identity = "";
		public string identity {
			get {
				return this._identity;
			}
			set {
				this._identity = value;
			}
		}
		private long _amount;
		public long amount {
			get {
				return this._amount;
			}
			set {
				this._amount = value;
			}
		}
		private string _supplierProductId = "";
		public string supplierProductId {
			get {
				return this._supplierProductId;
			}
			set {
				this._supplierProductId = value;
			}
		}
		private int _goodsType;
		public int goodsType {
			get {
				return this._goodsType;
			}
			set {
				this._goodsType = value;
			}
		}
		#endregion
	}
	
	// 返佣计算结果回包
	public sealed class UserRebateObtainInfo : JceStruct {
		public override void WriteTo(JceOutputStream _os) {
			// The embedded request goes first as a nested struct; it is null on a new instance
			// until it is set or read.
			_os.Write((JceStruct)this.calculateInfo, 0);
			// isRebate is an int, not a bool, so its value is carried as-is; the code shows no
			// meaning for particular values.
			_os.Write(this.isRebate, 1);
			_os.Write(this.maxRebateNum, 2);
			_os.Write(this.maxRebateRate, 3);
			_os.Write(this.maxRebateAmount, 4);
			_os.Write(this.reason, 5, true);
		}
		
		public override void ReadFrom(JceInputStream _is) {
			// calculateInfo is null on a new instance, and it stays null when tag 0 is absent.
			this.calculateInfo = (RebateCalculateInfo) _is.Read<RebateCalculateInfo>(this.calculateInfo, 0, false);
			this.isRebate = _is.Read(this.isRebate, 1, false);
			this.maxRebateNum = _is.Read(this.maxRebateNum, 2, false);
			// The rate is a double, unlike the long counts and amounts around it.
			this.maxRebateRate = (double)_is.Read(this.maxRebateRate, 3, false);
			this.maxRebateAmount = _is.Read(this.maxRebateAmount, 4, false);
			this.reason = _is.Read(this.reason, 5, false);
		}
		
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _d = new JceDisplayer(_os, _level);
			_d.Display<RebateCalculateInfo>(this.calculateInfo, "calculateInfo");
			_d.Display(this.isRebate, "isRebate");
			_d.Display(this.maxRebateNum, "maxRebateNum");
			_d.Display(this.maxRebateRate, "maxRebateRate");
			_d.Display(this.maxRebateAmount, "maxRebateAmount");
			_d.Display(this.reason, "reason");
		}
		
		#region 字段
		/// <summary>
		/// Holds the request behind this result; it is the only reference-typed field here without
		/// an initial value.
		/// </summary>
		private RebateCalculateInfo _calculateInfo;
		public RebateCalculateInfo calculateInfo {
			get {
				return this._calculateInfo;
			}
			set {
				this._calculateInfo = value;
			}
		}
		private int _isRebate;
		public int isRebate {
			get {
				return this._isRebate;
			}
			set {
				this._isRebate = value;
			}
		}
		private long _maxRebateNum;
		public long maxRebateNum {
			get {
				return this._maxRebateNum;
			}
			set {
				this._maxRebateNum = value;
			}
		}
		private double _maxRebateRate;
		public double maxRebateRate {
			get {
				return this._maxRebateRate;
			}
			set {
				this._maxRebateRate = value;
			}
		}
		private long _maxRebateAmount;
		public long maxRebateAmount {
			get {
				return this._maxRebateAmount;
			}
			set {
				this._maxRebateAmount = value;
			}
		}
		/// <summary>
		/// reason starts as an empty string and is written at tag 5 with the same flag as the other
		/// strings.
		/// </summary>
		private string _reason = "";
		public string reason {
			get {
				return this._reason;
			}
			set {
				this._reason = value;
			}
		}
		#endregion
	}
}
