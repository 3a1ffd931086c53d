/*
 * Carries an item-sending notice between sub-services. It covers which item and how many, the
 * buying and receiving users with their nicknames and icons, combo counters, display and effect
 * types, a template type, an extension string, and a flag for passing the notice on to the
 * business side. WriteTo writes all twenty fields under tags 0 to 19 in declaration order,
 * ReadFrom reads them back under the same tags, and Display prints them in that order too. A new
 * field needs the next free tag, used the same way in all three methods.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///SendItem子业务间通知
	/// </summary>
	public sealed class SendItemSubBroadcastPacket : JceStruct {

		/// <summary>
		/// Only 1 and 3 are named as item types. Other values pass through the stream unchanged,
		/// because nothing here checks them.
		/// </summary>
		private int _iItemType = 0;

		//类型 一键加速1 推荐3
		public int iItemType
		{
			get { return _iItemType;}
			set { this._iItemType = value;}
		}

		private string _strPayId = "";

		//支付订单id
		public string strPayId
		{
			get { return _strPayId;}
			set { this._strPayId = value;}
		}

		private int _iItemCount = 0;

		//道具数量
		public int iItemCount
		{
			get { return _iItemCount;}
			set { this._iItemCount = value;}
		}

		/// <summary>
		/// The item's user and its buyer sit under separate tags, 3 and 4. Swapping them on write
		/// would swap the two roles for every reader.
		/// </summary>
		private long _lPresenterUid = 0L;

		//需要使用道具的用户uid
		public long lPresenterUid
		{
			get { return _lPresenterUid;}
			set { this._lPresenterUid = value;}
		}

		private long _lSenderUid = 0L;

		//购买道具用户uid
		public long lSenderUid
		{
			get { return _lSenderUid;}
			set { this._lSenderUid = value;}
		}

		private string _sPresenterNick = "";

		//需要使用道具的用户昵称
		public string sPresenterNick
		{
			get { return _sPresenterNick;}
			set { this._sPresenterNick = value;}
		}

		private string _sSenderNick = "";

		//购买道具用户昵称
		public string sSenderNick
		{
			get { return _sSenderNick;}
			set { this._sSenderNick = value;}
		}

		private string _sSendContent = "";

		//赠送的道具文案
		public string sSendContent
		{
			get { return _sSendContent;}
			set { this._sSendContent = value;}
		}

		/// <summary>
		/// The combo count travels under tag 8 and the combo's identifier under tag 9. The
		/// identifier is what tells one combo's repeated polls apart from another combo's.
		/// </summary>
		private int _iItemCountByGroup = 0;

		//连击数
		public int iItemCountByGroup
		{
			get { return _iItemCountByGroup;}
			set { this._iItemCountByGroup = value;}
		}

		private int _iItemGroup = 0;

		//解决跑马灯时每次连击轮询的唯一标示
		public int iItemGroup
		{
			get { return _iItemGroup;}
			set { this._iItemGroup = value;}
		}

		private int _iSuperPupleLevel = 0;

		public int iSuperPupleLevel
		{
			get { return _iSuperPupleLevel;}
			set { this._iSuperPupleLevel = value;}
		}

		private int _iComboScore = 0;

		//连击分数
		public int iComboScore
		{
			get { return _iComboScore;}
			set { this._iComboScore = value;}
		}

		/// <summary>
		/// Only the values 0, 1 and 2 are described; the struct stores any int without checking it.
		/// </summary>
		private int _iDisplayInfo = 0;

		//屏蔽一级切片 0不屏蔽 1屏蔽原样 2屏蔽全部
		public int iDisplayInfo
		{
			get { return _iDisplayInfo;}
			set { this._iDisplayInfo = value;}
		}

		private int _iEffectType = 0;

		//类型 参见brilliantEffect的标签字段
		public int iEffectType
		{
			get { return _iEffectType;}
			set { this._iEffectType = value;}
		}

		/// <summary>
		/// Both icon fields hold strings and travel under tags 14 and 15, alongside the other
		/// string fields.
		/// </summary>
		private string _iSenderIcon = "";

		public string iSenderIcon
		{
			get { return _iSenderIcon;}
			set { this._iSenderIcon = value;}
		}

		private string _iPresenterIcon = "";

		public string iPresenterIcon
		{
			get { return _iPresenterIcon;}
			set { this._iPresenterIcon = value;}
		}

		private int _iTemplateType = 0;

		//模板类型【区分出礼物的各种方式/不同特效的跑马灯】
		public int iTemplateType
		{
			get { return _iTemplateType;}
			set { this._iTemplateType = value;}
		}

		private string _sExpand = "";

		//扩展字段，以及复杂小礼物的个性化参数
		public string sExpand
		{
			get { return _sExpand;}
			set { this._sExpand = value;}
		}

		/// <summary>
		/// This is the only boolean in the packet and goes under tag 18. It stays false on a fresh
		/// object when the tag is missing from the input.
		/// </summary>
		private bool _bBusi = false;

		//是否传给业务
		public bool bBusi
		{
			get { return _bBusi;}
			set { this._bBusi = value;}
		}

		private int _iColorEffectType = 0;

		//多色道具炸弹屏点击领取特效类型（lottoryview中定义）
		public int iColorEffectType
		{
			get { return _iColorEffectType;}
			set { this._iColorEffectType = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iItemType, 0);
			_os.Write(strPayId, 1, false);
			_os.Write(iItemCount, 2);
			_os.Write(lPresenterUid, 3);
			_os.Write(lSenderUid, 4);
			_os.Write(sPresenterNick, 5, false);
			_os.Write(sSenderNick, 6, false);
			_os.Write(sSendContent, 7, false);
			_os.Write(iItemCountByGroup, 8);
			_os.Write(iItemGroup, 9);
			_os.Write(iSuperPupleLevel, 10);
			_os.Write(iComboScore, 11);
			_os.Write(iDisplayInfo, 12);
			_os.Write(iEffectType, 13);
			_os.Write(iSenderIcon, 14, false);
			_os.Write(iPresenterIcon, 15, false);
			_os.Write(iTemplateType, 16);
			_os.Write(sExpand, 17, false);
			_os.Write(bBusi, 18);
			_os.Write(iColorEffectType, 19);
		}

		/// <summary>
		/// Every tag is read as optional with the current value as fallback. For example, a stream
		/// that ends after tag 12 leaves tags 13 to 19 at their defaults or their previous values.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iItemType = _is.Read(this.iItemType, 0, false);
			this.strPayId = _is.Read(this.strPayId, 1, false);
			this.iItemCount = _is.Read(this.iItemCount, 2, false);
			this.lPresenterUid = _is.Read(this.lPresenterUid, 3, false);
			this.lSenderUid = _is.Read(this.lSenderUid, 4, false);
			this.sPresenterNick = _is.Read(this.sPresenterNick, 5, false);
			this.sSenderNick = _is.Read(this.sSenderNick, 6, false);
			this.sSendContent = _is.Read(this.sSendContent, 7, false);
			this.iItemCountByGroup = _is.Read(this.iItemCountByGroup, 8, false);
			this.iItemGroup = _is.Read(this.iItemGroup, 9, false);
			this.iSuperPupleLevel = _is.Read(this.iSuperPupleLevel, 10, false);
			this.iComboScore = _is.Read(this.iComboScore, 11, false);
			this.iDisplayInfo = _is.Read(this.iDisplayInfo, 12, false);
			this.iEffectType = _is.Read(this.iEffectType, 13, false);
			this.iSenderIcon = _is.Read(this.iSenderIcon, 14, false);
			this.iPresenterIcon = _is.Read(this.iPresenterIcon, 15, false);
			this.iTemplateType = _is.Read(this.iTemplateType, 16, false);
			this.sExpand = _is.Read(this.sExpand, 17, false);
			this.bBusi = _is.Read(this.bBusi, 18, false);
			this.iColorEffectType = _is.Read(this.iColorEffectType, 19, false);
		}

		/// <summary>
		/// Display output follows tag order, so a printed packet lines up field by field with its
		/// encoding.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iItemType, "iItemType");
			_ds.Display(this.strPayId, "strPayId");
			_ds.Display(this.iItemCount, "iItemCount");
			_ds.Display(this.lPresenterUid, "lPresenterUid");
			_ds.Display(this.lSenderUid, "lSenderUid");
			_ds.Display(this.sPresenterNick, "sPresenterNick");
			_ds.Display(this.sSenderNick, "sSenderNick");
			_ds.Display(this.sSendContent, "sSendContent");
			_ds.Display(this.iItemCountByGroup, "iItemCountByGroup");
			_ds.Display(this.iItemGroup, "iItemGroup");
			_ds.Display(this.iSuperPupleLevel, "iSuperPupleLevel");
			_ds.Display(this.iComboScore, "iComboScore");
			_ds.Display(this.iDisplayInfo, "iDisplayInfo");
			_ds.Display(this.iEffectType, "iEffectType");
			_ds.Display(this.iSenderIcon, "iSenderIcon");
			_ds.Display(this.iPresenterIcon, "iPresenterIcon");
			_ds.Display(this.iTemplateType, "iTemplateType");
			_ds.Display(this.sExpand, "sExpand");
			_ds.Display(this.bBusi, "bBusi");
			_ds.Display(this.iColorEffectType, "iColorEffectType");
		}
	}
}
