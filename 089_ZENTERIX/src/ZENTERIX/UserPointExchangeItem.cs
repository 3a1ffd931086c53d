/*
 * Holds the data of one point-exchange item as a Jce struct. Its fields cover ids, name and
 * images, unit and original price, stock and exchange status, class and level, pay type and
 * methods, discount, point-back value and some display flags. WriteTo and ReadFrom use the same
 * tag for each field in the same order, and Display prints every field by property name in that
 * order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class UserPointExchangeItem : JceStruct {
		public long lItemId {
			get {
				return this._lItemId;
			}
			set {
				this._lItemId = value;
			}
		}
		public string sItemImage {
			get {
				return this._sItemImage;
			}
			set {
				this._sItemImage = value;
			}
		}
		public string sItemName {
			get {
				return this._sItemName;
			}
			set {
				this._sItemName = value;
			}
		}
		public long lUnitPrice {
			get {
				return this._lUnitPrice;
			}
			set {
				this._lUnitPrice = value;
			}
		}
		public int iStockStatus {
			get {
				return this._iStockStatus;
			}
			set {
				this._iStockStatus = value;
			}
		}
		public int iExchangeStatus {
			get {
				return this._iExchangeStatus;
			}
			set {
				this._iExchangeStatus = value;
			}
		}
		public string sItemClass {
			get {
				return this._sItemClass;
			}
			set {
				this._sItemClass = value;
			}
		}
		public string sItemAttr {
			get {
				return this._sItemAttr;
			}
			set {
				this._sItemAttr = value;
			}
		}
		public int iItemLevel {
			get {
				return this._iItemLevel;
			}
			set {
				this._iItemLevel = value;
			}
		}
		public int iPayType {
			get {
				return this._iPayType;
			}
			set {
				this._iPayType = value;
			}
		}
		public int iDiscount {
			get {
				return this._iDiscount;
			}
			set {
				this._iDiscount = value;
			}
		}
		public long lOriginalPrice {
			get {
				return this._lOriginalPrice;
			}
			set {
				this._lOriginalPrice = value;
			}
		}
		/// <summary>
		/// mExtra and vPayMethod have no initializer and start null on a new instance, unlike the
		/// string fields.
		/// </summary>
		public Dictionary<string, string> mExtra { get; set; }
		public int iPointBack {
			get {
				return this._iPointBack;
			}
			set {
				this._iPointBack = value;
			}
		}
		public string sItemDesc {
			get {
				return this._sItemDesc;
			}
			set {
				this._sItemDesc = value;
			}
		}
		public List<PointMallItemPayMethod> vPayMethod { get; set; }
		public string sUserDiscountUrl {
			get {
				return this._sUserDiscountUrl;
			}
			set {
				this._sUserDiscountUrl = value;
			}
		}
		public int iHasCondLock {
			get {
				return this._iHasCondLock;
			}
			set {
				this._iHasCondLock = value;
			}
		}
		public int iShowRecommend {
			get {
				return this._iShowRecommend;
			}
			set {
				this._iShowRecommend = value;
			}
		}
		public string sItemRectImage {
			get {
				return this._sItemRectImage;
			}
			set {
				this._sItemRectImage = value;
			}
		}

		/// <summary>
		/// Scalars are written with their tag only. Each of the seven string fields gets the extra
		/// true argument.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.lItemId, 0);
			_os.Write(this.sItemImage, 1, true);
			// The tags skip 2: sItemImage is tag 1 and sItemName tag 3. ReadFrom looks for the
			// same numbers, so no tag 2 is ever written or read for this struct.
			_os.Write(this.sItemName, 3, true);
			// lUnitPrice and lOriginalPrice are longs while iDiscount and iPointBack are ints.
			// Nothing here derives one price from another; the struct only carries the values.
			_os.Write(this.lUnitPrice, 4);
			_os.Write(this.iStockStatus, 5);
			_os.Write(this.iExchangeStatus, 6);
			_os.Write(this.sItemClass, 7, true);
			_os.Write(this.sItemAttr, 8, true);
			_os.Write(this.iItemLevel, 9);
			_os.Write(this.iPayType, 10);
			_os.Write(this.iDiscount, 11);
			_os.Write(this.lOriginalPrice, 12);
			_os.Write(this.mExtra, 13);
			_os.Write(this.iPointBack, 14);
			_os.Write(this.sItemDesc, 15, true);
			_os.Write(this.vPayMethod, 16);
			_os.Write(this.sUserDiscountUrl, 17, true);
			_os.Write(this.iHasCondLock, 18);
			_os.Write(this.iShowRecommend, 19);
			_os.Write(this.sItemRectImage, 20, true);
		}


		/// <summary>
		/// Each field is optional on read with the current value as fallback. A message that stops
		/// at tag 12 leaves mExtra and every later field as they were, which is null for the map
		/// and the list on a fresh instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			this.lItemId = _is.Read(this.lItemId, 0, false);
			this.sItemImage = _is.Read(this.sItemImage, 1, false);
			this.sItemName = _is.Read(this.sItemName, 3, false);
			this.lUnitPrice = _is.Read(this.lUnitPrice, 4, false);
			this.iStockStatus = _is.Read(this.iStockStatus, 5, false);
			this.iExchangeStatus = _is.Read(this.iExchangeStatus, 6, false);
			this.sItemClass = _is.Read(this.sItemClass, 7, false);
			this.sItemAttr = _is.Read(this.sItemAttr, 8, false);
			this.iItemLevel = _is.Read(this.iItemLevel, 9, false);
			this.iPayType = _is.Read(this.iPayType, 10, false);
			this.iDiscount = _is.Read(this.iDiscount, 11, false);
			this.lOriginalPrice = _is.Read(this.lOriginalPrice, 12, false);
			// The map and the pay-method list come back as object and are cast to their property
			// types. A mismatched value type in the stream would throw at the cast.
			this.mExtra = (Dictionary<string, string>)_is.Read(this.mExtra, 13, false);
			this.iPointBack = _is.Read(this.iPointBack, 14, false);
			this.sItemDesc = _is.Read(this.sItemDesc, 15, false);
			this.vPayMethod = (List<PointMallItemPayMethod>)_is.Read(this.vPayMethod, 16, false);
			this.sUserDiscountUrl = _is.Read(this.sUserDiscountUrl, 17, false);
			this.iHasCondLock = _is.Read(this.iHasCondLock, 18, false);
			this.iShowRecommend = _is.Read(this.iShowRecommend, 19, false);
			this.sItemRectImage = _is.Read(this.sItemRectImage, 20, false);
		}


		/// <summary>
		/// Display gets names but no tag numbers, so the gap at tag 2 does not show in its output.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lItemId, "lItemId");
			_ds.Display(this.sItemImage, "sItemImage");
			_ds.Display(this.sItemName, "sItemName");
			_ds.Display(this.lUnitPrice, "lUnitPrice");
			_ds.Display(this.iStockStatus, "iStockStatus");
			_ds.Display(this.iExchangeStatus, "iExchangeStatus");
			_ds.Display(this.sItemClass, "sItemClass");
			_ds.Display(this.sItemAttr, "sItemAttr");
			_ds.Display(this.iItemLevel, "iItemLevel");
			_ds.Display(this.iPayType, "iPayType");
			_ds.Display(this.iDiscount, "iDiscount");
			_ds.Display(this.lOriginalPrice, "lOriginalPrice");
			_ds.Display(this.mExtra, "mExtra");
			_ds.Display(this.iPointBack, "iPointBack");
			_ds.Display(this.sItemDesc, "sItemDesc");
			_ds.Display(this.vPayMethod, "vPayMethod");
			_ds.Display(this.sUserDiscountUrl, "sUserDiscountUrl");
			_ds.Display(this.iHasCondLock, "iHasCondLock");
			_ds.Display(this.iShowRecommend, "iShowRecommend");
			_ds.Display(this.sItemRectImage, "sItemRectImage");
		}

		/// <summary>
		/// Numeric backing fields start at zero and the string ones below start empty. These are
		/// the values a fresh instance keeps for any tag absent from the stream.
		/// </summary>
		private long _lItemId;
		private long _lUnitPrice;
		private int _iStockStatus;
		private int _iExchangeStatus;
		private int _iItemLevel;
		private int _iPayType;
		private int _iDiscount;
		private long _lOriginalPrice;
		private int _iPointBack;
		private int _iHasCondLock;
		private int _iShowRecommend;
		private string _sItemImage = "";
		private string _sItemName = "";
		private string _sItemClass = "";
		private string _sItemAttr = "";
		private string _sItemDesc = "";
		private string _sUserDiscountUrl = "";
		private string _sItemRectImage = "";
	}
}
