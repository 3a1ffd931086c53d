/*
 * Describes one item in a user's package: owner uid, item type, card name, card type, expiry in
 * seconds, a paid-today marker and an item count. WriteTo puts them under tags 0 to 6, ReadFrom
 * reads the same tags back, and Display prints them in order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {


	public sealed class UserPackageItemInfo : JceStruct {

		private long _lUid = 0L;

		//用户UID
		public long lUid
		{
			get { return _lUid;}
			set { this._lUid = value;}
		}

		private int _iItemType = 0;

		//道具类型
		public int iItemType
		{
			get { return _iItemType;}
			set { this._iItemType = value;}
		}

		private string _sCardName = "";

		//道具名称
		public string sCardName
		{
			get { return _sCardName;}
			set { this._sCardName = value;}
		}

		private int _iCardType = 0;

		//道具类型
		public int iCardType
		{
			get { return _iCardType;}
			set { this._iCardType = value;}
		}

		/// <summary>
		/// This field is an int, not a long, so it goes through the int overloads under tag 4. Its
		/// range therefore stops at int.MaxValue seconds.
		/// </summary>
		private int _lExpireTime = 0;

		//道具过期时间，秒为单位
		public int lExpireTime
		{
			get { return _lExpireTime;}
			set { this._lExpireTime = value;}
		}

		private int _iIsPay = 0;

		//当天是否有充值，用作标记展示
		public int iIsPay
		{
			get { return _iIsPay;}
			set { this._iIsPay = value;}
		}

		private long _lItemCount = 0L;

		//道具个数
		public long lItemCount
		{
			get { return _lItemCount;}
			set { this._lItemCount = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(iItemType, 1);
			_os.Write(sCardName, 2, false);
			_os.Write(iCardType, 3);
			_os.Write(lExpireTime, 4);
			_os.Write(iIsPay, 5);
			_os.Write(lItemCount, 6);
		}

		/// <summary>
		/// Each read is optional. A missing tag leaves the field at its current value, for example
		/// a count of 0 and an empty card name on a new object.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.iItemType = _is.Read(this.iItemType, 1, false);
			this.sCardName = _is.Read(this.sCardName, 2, false);
			this.iCardType = _is.Read(this.iCardType, 3, false);
			this.lExpireTime = _is.Read(this.lExpireTime, 4, false);
			this.iIsPay = _is.Read(this.iIsPay, 5, false);
			this.lItemCount = _is.Read(this.lItemCount, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.iItemType, "iItemType");
			_ds.Display(this.sCardName, "sCardName");
			_ds.Display(this.iCardType, "iCardType");
			_ds.Display(this.lExpireTime, "lExpireTime");
			_ds.Display(this.iIsPay, "iIsPay");
			_ds.Display(this.lItemCount, "lItemCount");
		}
	}
}
