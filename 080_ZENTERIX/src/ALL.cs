/*
 * Defines message structs that encode and decode themselves in the Wup.Jce tagged binary format.
 * The structs are named as requests, responses and nested items such as discount, rebate and price
 * records. Each struct writes its fields in WriteTo under fixed integer tags, reads them back in
 * ReadFrom from the same tags, and prints them by name in Display. WriteTo and ReadFrom of one
 * struct must agree tag for tag, and any peer that encodes or decodes the same message relies on
 * those numbers. A tag is therefore part of the wire contract, not a position in the class. Every
 * ReadFrom marks each tag as not required, so a message missing a field still decodes.
 */
namespace ZENTERIX
{
	/// <summary>
	/// Carries a UserId plus three strings under tags 0 to 3. The strings start as empty, so a
	/// fresh instance encodes empty text rather than null for any string left unset.
	/// </summary>
	[System.Serializable]
	public sealed class ACCTRequestRefundReq : Wup.Jce.JceStruct
	{
		/// <summary>
		/// UserId has no initializer, so tId is null until it is assigned or read from a stream.
		/// </summary>
		public UserId tId{get;set;}

		string _sId = "";
		public string sId
		{
			get
			{
				return _sId;
			}
			set
			{
				_sId = value;
			}
		}

		string _sReason = "";
		public string sReason
		{
			get
			{
				return _sReason;
			}
			set
			{
				_sReason = value;
			}
		}

		string _sOtherReason = "";
		public string sOtherReason
		{
			get
			{
				return _sOtherReason;
			}
			set
			{
				_sOtherReason = value;
			}
		}

		/// <summary>
		/// Writes fields in ascending tag order 0, 1, 2, 3. Throughout this document the trailing
		/// true argument is passed only with string fields.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.sId, 1, true);
			_os.Write(this.sReason, 2, true);
			_os.Write(this.sOtherReason, 3, true);
		}

		/// <summary>
		/// Each Read gets the property's current value, which the Jce reader uses as the type
		/// template and as the fallback for an absent optional tag. For example, if tag 2 is
		/// missing, sReason keeps what it held, "" on a new instance.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.sId = _is.Read(sId, 1, false);
			this.sReason = _is.Read(sReason, 2, false);
			this.sOtherReason = _is.Read(sOtherReason, 3, false);
		}

		/// <summary>
		/// JceDisplayer writes each field labelled with the given name, indented by _level, in the
		/// same order as the tags.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.sId, "sId");
			_ds.Display(this.sReason, "sReason");
			_ds.Display(this.sOtherReason, "sOtherReason");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Wraps a single ACCommRsp under tag 0 and nothing else, so the whole encoded body is that
	/// nested struct.
	/// </summary>
	[System.Serializable]
	public sealed class ACCTRequestRefundRsp : Wup.Jce.JceStruct
	{
		public ACCommRsp tRet{get;set;}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tRet, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// The struct overload of Read returns a broader type than ACCommRsp, so the result is
			// cast back. The existing tRet reference is passed as its template.
			this.tRet = (ACCommRsp) _is.Read(tRet, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tRet, "tRet");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Uses the same leading layout as the refund request, with UserId at tag 0 and a string at tag
	/// 1. Tag 2 holds the int iOpt, whose values are not checked or interpreted here and pass
	/// through unchanged.
	/// </summary>
	[System.Serializable]
	public sealed class ACCTResponseAskServeReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		string _sId = "";
		public string sId
		{
			get
			{
				return _sId;
			}
			set
			{
				_sId = value;
			}
		}

		int _iOpt;
		public int iOpt
		{
			get
			{
				return _iOpt;
			}
			set
			{
				_iOpt = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.sId, 1, true);
			// No third argument for the int, which matches the pattern that only string writes
			// pass true.
			_os.Write(this.iOpt, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.sId = _is.Read(sId, 1, false);
			// iOpt starts at 0 as the C# int default, so a message without tag 2 yields 0 on a new
			// instance.
			this.iOpt = _is.Read(iOpt, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.sId, "sId");
			_ds.Display(this.iOpt, "iOpt");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Same shape as ACCTRequestRefundRsp: one ACCommRsp under tag 0. They are distinct C# classes,
	/// so code cannot use one in place of the other even though their encoded bytes have the same
	/// layout.
	/// </summary>
	[System.Serializable]
	public sealed class ACCTResponseAskServeRsp : Wup.Jce.JceStruct
	{
		public ACCommRsp tRet{get;set;}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tRet, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tRet = (ACCommRsp) _is.Read(tRet, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tRet, "tRet");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Groups an int iPrice at tag 0, a nested ACDiscountsPriceInfo at tag 1 and a list of
	/// ACCouponInfo at tag 2. The list and the nested struct have no initializer and start null.
	/// </summary>
	[System.Serializable]
	public sealed class ACDiscountAvailableList : Wup.Jce.JceStruct
	{
		int _iPrice;
		public int iPrice
		{
			get
			{
				return _iPrice;
			}
			set
			{
				_iPrice = value;
			}
		}

		public ACDiscountsPriceInfo tDiscount{get;set;}

		public System.Collections.Generic.List<ACCouponInfo> vCoupon{get;set;}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iPrice, 0);
			_os.Write(this.tDiscount, 1);
			_os.Write(this.vCoupon, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iPrice = _is.Read(iPrice, 0, false);
			this.tDiscount = (ACDiscountsPriceInfo) _is.Read(tDiscount, 1, false);
			// The current list reference is passed as the template so the reader knows the element
			// type. The cast restores the generic list type from the reader's result.
			this.vCoupon = (System.Collections.Generic.List<ACCouponInfo>) _is.Read(vCoupon, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iPrice, "iPrice");
			_ds.Display(this.tDiscount, "tDiscount");
			_ds.Display(this.vCoupon, "vCoupon");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Holds five price fields under tags 0 to 4: four ints and the string sUnit. No arithmetic
	/// ties them together in this class, so any relation between the source price, discount and
	/// discounted price must be kept by whoever fills them.
	/// </summary>
	[System.Serializable]
	public sealed class ACDiscountsPriceInfo : Wup.Jce.JceStruct
	{
		int _iType;
		public int iType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}

		int _iDiscount;
		public int iDiscount
		{
			get
			{
				return _iDiscount;
			}
			set
			{
				_iDiscount = value;
			}
		}

		int _iDiscountPrice;
		public int iDiscountPrice
		{
			get
			{
				return _iDiscountPrice;
			}
			set
			{
				_iDiscountPrice = value;
			}
		}

		int _iSrcPrice;
		public int iSrcPrice
		{
			get
			{
				return _iSrcPrice;
			}
			set
			{
				_iSrcPrice = value;
			}
		}

		string _sUnit = "";
		public string sUnit
		{
			get
			{
				return _sUnit;
			}
			set
			{
				_sUnit = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.iDiscount, 1);
			_os.Write(this.iDiscountPrice, 2);
			_os.Write(this.iSrcPrice, 3);
			// sUnit sits at the highest tag and is the only string here, so it is the only write
			// in this method that passes true.
			_os.Write(this.sUnit, 4, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iType = _is.Read(iType, 0, false);
			this.iDiscount = _is.Read(iDiscount, 1, false);
			this.iDiscountPrice = _is.Read(iDiscountPrice, 2, false);
			this.iSrcPrice = _is.Read(iSrcPrice, 3, false);
			this.sUnit = _is.Read(sUnit, 4, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iType, "iType");
			_ds.Display(this.iDiscount, "iDiscount");
			_ds.Display(this.iDiscountPrice, "iDiscountPrice");
			_ds.Display(this.iSrcPrice, "iSrcPrice");
			_ds.Display(this.sUnit, "sUnit");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Holds three plain ints at tags 0 to 2. iHasRebate is an int rather than a bool, so it
	/// encodes as an integer and any value at all passes through unchecked.
	/// </summary>
	[System.Serializable]
	public sealed class ACGameCoinRebateInfo : Wup.Jce.JceStruct
	{
		int _iHasRebate;
		public int iHasRebate
		{
			get
			{
				return _iHasRebate;
			}
			set
			{
				_iHasRebate = value;
			}
		}

		int _iRebateRate;
		public int iRebateRate
		{
			get
			{
				return _iRebateRate;
			}
			set
			{
				_iRebateRate = value;
			}
		}

		int _iRebateMoney;
		public int iRebateMoney
		{
			get
			{
				return _iRebateMoney;
			}
			set
			{
				_iRebateMoney = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iHasRebate, 0);
			_os.Write(this.iRebateRate, 1);
			_os.Write(this.iRebateMoney, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iHasRebate = _is.Read(iHasRebate, 0, false);
			this.iRebateRate = _is.Read(iRebateRate, 1, false);
			this.iRebateMoney = _is.Read(iRebateMoney, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iHasRebate, "iHasRebate");
			_ds.Display(this.iRebateRate, "iRebateRate");
			_ds.Display(this.iRebateMoney, "iRebateMoney");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Request with the UserId at tag 0, a long lPid at tag 1 and an int iType at tag 2.
	/// ACGetMasterRankReq and ACGetRoomHourRankReq share this exact layout.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetCustomerRankReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		long _lPid;
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		int _iType;
		public int iType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.iType, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.lPid = _is.Read(lPid, 1, false);
			this.iType = _is.Read(iType, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.iType, "iType");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Response holding a list of ACRankItem at tag 0, the long lPid at tag 1, and a single
	/// ACRankItem tCurRankItem at tag 2.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetCustomerRankRsp : Wup.Jce.JceStruct
	{
		public System.Collections.Generic.List<ACRankItem> vRankItem{get;set;}

		long _lPid;
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		public ACRankItem tCurRankItem{get;set;}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vRankItem, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.tCurRankItem, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vRankItem = (System.Collections.Generic.List<ACRankItem>) _is.Read(vRankItem, 0, false);
			this.lPid = _is.Read(lPid, 1, false);
			// tCurRankItem is decoded on its own from tag 2, so nothing in this method links it to
			// any element of vRankItem.
			this.tCurRankItem = (ACRankItem) _is.Read(tCurRankItem, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vRankItem, "vRankItem");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.tCurRankItem, "tCurRankItem");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Two-field request with UserId at tag 0 and a second long id, lUid2, at tag 1. lUid2 defaults
	/// to 0 when unset.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetFirstRelationOrderReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		long _lUid2;
		public long lUid2
		{
			get
			{
				return _lUid2;
			}
			set
			{
				_lUid2 = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lUid2, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.lUid2 = _is.Read(lUid2, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lUid2, "lUid2");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Response that pairs one ACOrderInfo at tag 0 with a list of AccompanyMasterSkillDetail at
	/// tag 1. Both start null on a new instance.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetFirstRelationOrderRsp : Wup.Jce.JceStruct
	{
		public ACOrderInfo tOrder{get;set;}

		public System.Collections.Generic.List<AccompanyMasterSkillDetail> vSkill{get;set;}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tOrder, 0);
			_os.Write(this.vSkill, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tOrder = (ACOrderInfo) _is.Read(tOrder, 0, false);
			this.vSkill = (System.Collections.Generic.List<AccompanyMasterSkillDetail>) _is.Read(vSkill, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tOrder, "tOrder");
			_ds.Display(this.vSkill, "vSkill");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Uses the same tags and field types as ACGetCustomerRankReq.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetMasterRankReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		long _lPid;
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		int _iType;
		public int iType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.iType, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.lPid = _is.Read(lPid, 1, false);
			this.iType = _is.Read(iType, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.iType, "iType");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Matches ACGetCustomerRankRsp tag for tag, with ACMasterRankItem in place of ACRankItem for
	/// both the list and the current item.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetMasterRankRsp : Wup.Jce.JceStruct
	{
		public System.Collections.Generic.List<ACMasterRankItem> vRankItem{get;set;}

		long _lPid;
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		public ACMasterRankItem tCurRankItem{get;set;}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vRankItem, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.tCurRankItem, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vRankItem = (System.Collections.Generic.List<ACMasterRankItem>) _is.Read(vRankItem, 0, false);
			this.lPid = _is.Read(lPid, 1, false);
			this.tCurRankItem = (ACMasterRankItem) _is.Read(tCurRankItem, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vRankItem, "vRankItem");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.tCurRankItem, "tCurRankItem");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Request carrying UserId, the long lPid and an int iGid under tags 0 to 2.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetMasterSkillIdByGameIdReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		long _lPid;
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		int _iGid;
		public int iGid
		{
			get
			{
				return _iGid;
			}
			set
			{
				_iGid = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.iGid, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.lPid = _is.Read(lPid, 1, false);
			this.iGid = _is.Read(iGid, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.iGid, "iGid");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Holds a single long lSkid under tag 0. A reply that omits the tag leaves it at 0 on a fresh
	/// instance, so 0 cannot be told apart from absent here.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetMasterSkillIdByGameIdRsp : Wup.Jce.JceStruct
	{
		long _lSkid;
		public long lSkid
		{
			get
			{
				return _lSkid;
			}
			set
			{
				_lSkid = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lSkid, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lSkid = _is.Read(lSkid, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lSkid, "lSkid");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Holds a UserId and a string sId under tags 0 and 1. The refund and ask-serve requests open
	/// with the same two fields.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetOrderDetailReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		string _sId = "";
		public string sId
		{
			get
			{
				return _sId;
			}
			set
			{
				_sId = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.sId, 1, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.sId = _is.Read(sId, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.sId, "sId");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Holds a single ACOrderInfo under tag 0, the same type the first-relation-order response
	/// carries at tag 0.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetOrderDetailRsp : Wup.Jce.JceStruct
	{
		public ACOrderInfo tOrder{get;set;}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tOrder, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tOrder = (ACOrderInfo) _is.Read(tOrder, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tOrder, "tOrder");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Request with an int iOrderType at tag 1 and a long lBgnTime at tag 2 beside the UserId at
	/// tag 0.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetOrderListReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		int _iOrderType;
		public int iOrderType
		{
			get
			{
				return _iOrderType;
			}
			set
			{
				_iOrderType = value;
			}
		}

		long _lBgnTime;
		public long lBgnTime
		{
			get
			{
				return _lBgnTime;
			}
			set
			{
				_lBgnTime = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.iOrderType, 1);
			_os.Write(this.lBgnTime, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.iOrderType = _is.Read(iOrderType, 1, false);
			this.lBgnTime = _is.Read(lBgnTime, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.iOrderType, "iOrderType");
			_ds.Display(this.lBgnTime, "lBgnTime");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Holds a list of ACOrderInfo at tag 0, a long lNextGetTime at tag 1 and a bool bHasMore at
	/// tag 2.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetOrderListRsp : Wup.Jce.JceStruct
	{
		public System.Collections.Generic.List<ACOrderInfo> tOrderList{get;set;}

		long _lNextGetTime;
		public long lNextGetTime
		{
			get
			{
				return _lNextGetTime;
			}
			set
			{
				_lNextGetTime = value;
			}
		}

		/// <summary>
		/// bHasMore starts true, unlike every other field in this document. A reply decoded into a
		/// new instance without tag 2 therefore reports true, not false.
		/// </summary>
		bool _bHasMore = true;
		public bool bHasMore
		{
			get
			{
				return _bHasMore;
			}
			set
			{
				_bHasMore = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tOrderList, 0);
			_os.Write(this.lNextGetTime, 1);
			_os.Write(this.bHasMore, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tOrderList = (System.Collections.Generic.List<ACOrderInfo>) _is.Read(tOrderList, 0, false);
			this.lNextGetTime = _is.Read(lNextGetTime, 1, false);
			this.bHasMore = _is.Read(bHasMore, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tOrderList, "tOrderList");
			_ds.Display(this.lNextGetTime, "lNextGetTime");
			_ds.Display(this.bHasMore, "bHasMore");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Carries a message string at tag 0, a list of ACPCMasterListItem at tag 1 and a string
	/// sContext at tag 2. ACGetPCHomePageMasterListRsp and ACGetPCMasterListByGameRsp share this
	/// layout exactly.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetPCGameHallMasterListRsp : Wup.Jce.JceStruct
	{
		string _sMessage = "";
		public string sMessage
		{
			get
			{
				return _sMessage;
			}
			set
			{
				_sMessage = value;
			}
		}

		public System.Collections.Generic.List<ACPCMasterListItem> vItem{get;set;}

		string _sContext = "";
		public string sContext
		{
			get
			{
				return _sContext;
			}
			set
			{
				_sContext = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// The strings at tags 0 and 2 pass true, while the list between them does not.
			_os.Write(this.sMessage, 0, true);
			_os.Write(this.vItem, 1);
			_os.Write(this.sContext, 2, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sMessage = _is.Read(sMessage, 0, false);
			this.vItem = (System.Collections.Generic.List<ACPCMasterListItem>) _is.Read(vItem, 1, false);
			this.sContext = _is.Read(sContext, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.vItem, "vItem");
			_ds.Display(this.sContext, "sContext");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Request with UserId at tag 0 and the string sContext at tag 1. The list responses also carry
	/// an sContext, at tag 2, but nothing in this code copies between them.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetPCHomePageMasterListReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		string _sContext = "";
		public string sContext
		{
			get
			{
				return _sContext;
			}
			set
			{
				_sContext = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.sContext, 1, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.sContext = _is.Read(sContext, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.sContext, "sContext");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Has fields and tags identical to ACGetPCGameHallMasterListRsp, so the same bytes decode into
	/// either class.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetPCHomePageMasterListRsp : Wup.Jce.JceStruct
	{
		string _sMessage = "";
		public string sMessage
		{
			get
			{
				return _sMessage;
			}
			set
			{
				_sMessage = value;
			}
		}

		public System.Collections.Generic.List<ACPCMasterListItem> vItem{get;set;}

		string _sContext = "";
		public string sContext
		{
			get
			{
				return _sContext;
			}
			set
			{
				_sContext = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, true);
			_os.Write(this.vItem, 1);
			_os.Write(this.sContext, 2, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sMessage = _is.Read(sMessage, 0, false);
			this.vItem = (System.Collections.Generic.List<ACPCMasterListItem>) _is.Read(vItem, 1, false);
			this.sContext = _is.Read(sContext, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.vItem, "vItem");
			_ds.Display(this.sContext, "sContext");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Has fields and tags identical to the other two master-list responses; only the class name
	/// differs.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetPCMasterListByGameRsp : Wup.Jce.JceStruct
	{
		string _sMessage = "";
		public string sMessage
		{
			get
			{
				return _sMessage;
			}
			set
			{
				_sMessage = value;
			}
		}

		public System.Collections.Generic.List<ACPCMasterListItem> vItem{get;set;}

		string _sContext = "";
		public string sContext
		{
			get
			{
				return _sContext;
			}
			set
			{
				_sContext = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, true);
			_os.Write(this.vItem, 1);
			_os.Write(this.sContext, 2, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sMessage = _is.Read(sMessage, 0, false);
			this.vItem = (System.Collections.Generic.List<ACPCMasterListItem>) _is.Read(vItem, 1, false);
			this.sContext = _is.Read(sContext, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.vItem, "vItem");
			_ds.Display(this.sContext, "sContext");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Uses the same three-field layout as the customer and master rank requests: UserId, long lPid
	/// and int iType at tags 0 to 2.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetRoomHourRankReq : Wup.Jce.JceStruct
	{
		public UserId tId{get;set;}

		long _lPid;
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		int _iType;
		public int iType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.iType, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (UserId) _is.Read(tId, 0, false);
			this.lPid = _is.Read(lPid, 1, false);
			this.iType = _is.Read(iType, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.iType, "iType");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Rank response with a list at tag 0, the current item at tag 1 and a long lLessValue at tag
	/// 3. No field here uses tag 2.
	/// </summary>
	[System.Serializable]
	public sealed class ACGetRoomHourRankRsp : Wup.Jce.JceStruct
	{
		public System.Collections.Generic.List<ACRoomHourRankItem> vRankItem{get;set;}

		public ACRoomHourRankItem tCurRankItem{get;set;}

		long _lLessValue;
		public long lLessValue
		{
			get
			{
				return _lLessValue;
			}
			set
			{
				_lLessValue = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vRankItem, 0);
			_os.Write(this.tCurRankItem, 1);
			// lLessValue goes under tag 3, and ReadFrom reads the same tag. Renumbering it on one
			// side only would make the other side treat it as absent and keep its prior value.
			_os.Write(this.lLessValue, 3);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vRankItem = (System.Collections.Generic.List<ACRoomHourRankItem>) _is.Read(vRankItem, 0, false);
			this.tCurRankItem = (ACRoomHourRankItem) _is.Read(tCurRankItem, 1, false);
			this.lLessValue = _is.Read(lLessValue, 3, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vRankItem, "vRankItem");
			_ds.Display(this.tCurRankItem, "tCurRankItem");
			// Display labels are literal strings, so renaming a property leaves its printed label
			// unchanged unless the string is edited too.
			_ds.Display(this.lLessValue, "lLessValue");
		}
	}
}
