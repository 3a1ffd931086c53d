/*
 * Defines two Jce records for a selling module. PcSellModule carries ids, an icon, a name, a link
 * and a list of PcSellModuleGoods, and each goods item embeds a
 * PlayMallObtain.UserRebateObtainInfo. Encoding runs WriteTo down this tree, with each nested
 * struct writing its own fields under its own tag numbers, and decoding runs ReadFrom the same
 * way. A field's tag must therefore match in both methods and on whatever peer produces or
 * consumes the bytes. Display prints the same fields by name.
 */
using System.Text;
using Wup.Jce;

namespace PlayMallNewHome {
	public sealed class PcSellModule : JceStruct {
		/// <summary>
		/// Fields are written under tags 0 to 5 in ascending order, and the extra true flag is
		/// passed only on the string fields.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.id, 0);
			_os.Write(this.shopId, 1);
			_os.Write(this.gameIcon, 2, true);
			_os.Write(this.moduleName, 3, true);
			// The cast to object picks the general Write overload for the list; goodsList starts
			// null and is filled only by its setter or by ReadFrom.
			_os.Write((object)this.goodsList, 4);
			_os.Write(this.jumpUrl, 5, true);
		}
		
		public override void ReadFrom(JceInputStream _is) {
			// Every read is marked not required, so when a tag is missing from the input the value
			// passed in is kept: 0 for the longs and the empty string for the text fields.
			this.id = _is.Read(this.id, 0, false);
			this.shopId = _is.Read(this.shopId, 1, false);
			this.gameIcon = _is.Read(this.gameIcon, 2, false);
			this.moduleName = _is.Read(this.moduleName, 3, false);
			// The cast matches the generic Read result to the list type; the existing list,
			// possibly null, is kept if tag 4 is absent.
			this.goodsList = (System.Collections.Generic.List<PcSellModuleGoods>) _is.Read<System.Collections.Generic.List<PcSellModuleGoods>>(this.goodsList, 4, false);
			this.jumpUrl = _is.Read(this.jumpUrl, 5, false);
		}
		
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _d = new JceDisplayer(_os, _level);
			_d.Display(this.id, "id");
			_d.Display(this.shopId, "shopId");
			_d.Display(this.gameIcon, "gameIcon");
			_d.Display(this.moduleName, "moduleName");
			// The type argument selects the list overload of Display.
			_d.Display<PcSellModuleGoods>(this.goodsList, "goodsList");
			_d.Display(this.jumpUrl, "jumpUrl");
		}
		
		#region 字段
		private long _id;
		public long id {
			get {
				return this._id;
			}
			set {
				this._id = value;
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
		private string _gameIcon = "";
		public string gameIcon {
			get {
				return this._gameIcon;
			}
			set {
				this._gameIcon = value;
			}
		}
		private string _moduleName = "";
		public string moduleName {
			get {
				return this._moduleName;
			}
			set {
				this._moduleName = value;
			}
		}
		/// <summary>
		/// Unlike the string fields, which start as empty strings, the list has no initial value
		/// and stays null until set.
		/// </summary>
		private System.Collections.Generic.List<PcSellModuleGoods> _goodsList;
		public System.Collections.Generic.List<PcSellModuleGoods> goodsList {
			get {
				return this._goodsList;
			}
			set {
				this._goodsList = value;
			}
		}
		private string _jumpUrl = "";
		public string jumpUrl {
			get {
				return this._jumpUrl;
			}
			set {
				this._jumpUrl = value;
			}
		}
		#endregion
	}
	
	// 商品信息
	public sealed class PcSellModuleGoods : JceStruct {
		/// <summary>
		/// These tags 0 to 7 are numbered independently of PcSellModule's tags, and the nested
		/// obtainInfo goes last at tag 7.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.id, 0);
			_os.Write(this.shopId, 1);
			_os.Write(this.goodsName, 2, true);
			_os.Write(this.goodsImage, 3, true);
			_os.Write(this.goodsPrice, 4);
			_os.Write(this.labelName, 5, true);
			_os.Write(this.jumpUrl, 6, true);
			// Casting to JceStruct selects the struct overload, so the rebate info is written as a
			// nested struct under tag 7.
			_os.Write((JceStruct)this.obtainInfo, 7);
		}
		
		public override void ReadFrom(JceInputStream _is) {
			this.id = _is.Read(this.id, 0, false);
			this.shopId = _is.Read(this.shopId, 1, false);
			this.goodsName = _is.Read(this.goodsName, 2, false);
			this.goodsImage = _is.Read(this.goodsImage, 3, false);
			this.goodsPrice = _is.Read(this.goodsPrice, 4, false);
			this.labelName = _is.Read(this.labelName, 5, false);
			this.jumpUrl = _is.Read(this.jumpUrl, 6, false);
			// If tag 7 is missing, obtainInfo keeps its prior value, which is null on a new
			// instance.
			this.obtainInfo = (PlayMallObtain.UserRebateObtainInfo) _is.Read<PlayMallObtain.UserRebateObtainInfo>(this.obtainInfo, 7, false);
		}
		
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _d = new JceDisplayer(_os, _level);
			_d.Display(this.id, "id");
			_d.Display(this.shopId, "shopId");
			_d.Display(this.goodsName, "goodsName");
			_d.Display(this.goodsImage, "goodsImage");
			_d.Display(this.goodsPrice, "goodsPrice");
			_d.Display(this.labelName, "labelName");
			_d.Display(this.jumpUrl, "jumpUrl");
			_d.Display<PlayMallObtain.UserRebateObtainInfo>(this.obtainInfo, "obtainInfo");
		}
		
		#region 字段
		private long _id;
		public long id {
			get {
				return this._id;
			}
			set {
				this._id = value;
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
		private string _goodsName = "";
		public string goodsName {
			get {
				return this._goodsName;
			}
			set {
				this._goodsName = value;
			}
		}
		private string _goodsImage = "";
		public string goodsImage {
			get {
				return this._goodsImage;
			}
			set {
				this._goodsImage = value;
			}
		}
		/// <summary>
		/// The price is held as a whole number; the code gives no unit for it.
		/// </summary>
		private long _goodsPrice;
		public long goodsPrice {
			get {
				return this._goodsPrice;
			}
			set {
				this._goodsPrice = value;
			}
		}
		private string _labelName = "";
		public string labelName {
			get {
				return this._labelName;
			}
			set {
				this._labelName = value;
			}
		}
		private string _jumpUrl = "";
		public string jumpUrl {
			get {
				return this._jumpUrl;
			}
			set {
				this._jumpUrl = value;
			}
		}
		private PlayMallObtain.UserRebateObtainInfo _obtainInfo;
		public PlayMallObtain.UserRebateObtainInfo obtainInfo {
			get {
				return this._obtainInfo;
			}
			set {
				this._obtainInfo = value;
			}
		}
		#endregion
	}
}
