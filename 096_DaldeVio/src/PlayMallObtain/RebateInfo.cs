/*
 * Carries rebate data for goods. RebateCalculateInfo holds the inputs of one calculation, such as
 * user and profile ids, source, shop, identity, amount and product. UserRebateObtainInfo wraps it
 * under tag 0 together with an isRebate flag, upper-limit values and a reason string. Both classes
 * serialize through the Jce streams by numeric tag, read every field as optional, and print named
 * fields through JceDisplayer.
 */
#define TRACE
using System.Text;
using Wup.Jce;

namespace PlayMallObtain;

public sealed class RebateCalculateInfo : JceStruct
{
	/// <summary>
	/// String fields default to empty and numbers to zero, and these are the values a reader keeps
	/// for any tag missing from the data.
	/// </summary>
	private string _calculateId = "";

	private long _userUid;

	private long _profileUid;

	private string _sourceId = "";

	private string _mobile = "";

	private long _shopId;

	private string _identity = "";

	private long _amount;

	private string _supplierProductId = "";

	private int _goodsType;

	public string calculateId
	{
		get
		{
			return _calculateId;
		}
		set
		{
			_calculateId = value;
		}
	}

	public long userUid
	{
		get
		{
			return _userUid;
		}
		set
		{
			_userUid = value;
		}
	}

	public long profileUid
	{
		get
		{
			return _profileUid;
		}
		set
		{
			_profileUid = value;
		}
	}

	public string sourceId
	{
		get
		{
			return _sourceId;
		}
		set
		{
			_sourceId = value;
		}
	}

	public string mobile
	{
		get
		{
			return _mobile;
		}
		set
		{
			_mobile = value;
		}
	}

	public long shopId
	{
		get
		{
			return _shopId;
		}
		set
		{
			_shopId = value;
		}
	}

	public string identity
	{
		get
		{
			return _identity;
		}
		set
		{
			_identity = value;
		}
	}

	public long amount
	{
		get
		{
			return _amount;
		}
		set
		{
			_amount = value;
		}
	}

	public string supplierProductId
	{
		get
		{
			return _supplierProductId;
		}
		set
		{
			_supplierProductId = value;
		}
	}

	public int goodsType
	{
		get
		{
			return _goodsType;
		}
		set
		{
			_goodsType = value;
		}
	}

	public RebateCalculateInfo()
	{
	}

	/// <summary>
	/// Tags jump from 5 to 7, so tag 6 is not used by this class; a new field placed at tag 6 would
	/// need matching entries in both WriteTo and ReadFrom.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(calculateId, 0, true);
		_os.Write(userUid, 1);
		_os.Write(profileUid, 2);
		_os.Write(sourceId, 3, true);
		_os.Write(mobile, 4, true);
		_os.Write(shopId, 5);
		_os.Write(identity, 7, true);
		_os.Write(amount, 8);
		_os.Write(supplierProductId, 9, true);
		_os.Write(goodsType, 10);
	}

	/// <summary>
	/// Reads mirror the writes tag for tag, including the gap at 6, and each read passes the
	/// current value as its fallback.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		calculateId = _is.Read(calculateId, 0, isRequire: false);
		userUid = _is.Read(userUid, 1, isRequire: false);
		profileUid = _is.Read(profileUid, 2, isRequire: false);
		sourceId = _is.Read(sourceId, 3, isRequire: false);
		mobile = _is.Read(mobile, 4, isRequire: false);
		shopId = _is.Read(shopId, 5, isRequire: false);
		identity = _is.Read(identity, 7, isRequire: false);
		amount = _is.Read(amount, 8, isRequire: false);
		supplierProductId = _is.Read(supplierProductId, 9, isRequire: false);
		goodsType = _is.Read(goodsType, 10, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(calculateId, "calculateId");
		jceDisplayer.Display(userUid, "userUid");
		jceDisplayer.Display(profileUid, "profileUid");
		jceDisplayer.Display(sourceId, "sourceId");
		jceDisplayer.Display(mobile, "mobile");
		jceDisplayer.Display(shopId, "shopId");
		jceDisplayer.Display(identity, "identity");
		jceDisplayer.Display(amount, "amount");
		jceDisplayer.Display(supplierProductId, "supplierProductId");
		jceDisplayer.Display(goodsType, "goodsType");
	}
}

public sealed class UserRebateObtainInfo : JceStruct
{
	private int _isRebate;

	private long _maxRebateNum;

	/// <summary>
	/// maxRebateRate is the only floating-point field here and is written as a Jce double under tag
	/// 3.
	/// </summary>
	private double _maxRebateRate;

	private long _maxRebateAmount;

	private string _reason = "";

	/// <summary>
	/// calculateInfo has no initializer, so it is null until it is assigned or read from tag 0.
	/// </summary>
	public RebateCalculateInfo calculateInfo { get; set; }

	public int isRebate
	{
		get
		{
			return _isRebate;
		}
		set
		{
			_isRebate = value;
		}
	}

	public long maxRebateNum
	{
		get
		{
			return _maxRebateNum;
		}
		set
		{
			_maxRebateNum = value;
		}
	}

	public double maxRebateRate
	{
		get
		{
			return _maxRebateRate;
		}
		set
		{
			_maxRebateRate = value;
		}
	}

	public long maxRebateAmount
	{
		get
		{
			return _maxRebateAmount;
		}
		set
		{
			_maxRebateAmount = value;
		}
	}

	public string reason
	{
		get
		{
			return _reason;
		}
		set
		{
			_reason = value;
		}
	}

	public UserRebateObtainInfo()
	{
	}

	/// <summary>
	/// The nested calculation info is written first under tag 0, followed by the flag, the limits
	/// and the reason under tags 1 to 5.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(calculateInfo, 0);
		_os.Write(isRebate, 1);
		_os.Write(maxRebateNum, 2);
		_os.Write(maxRebateRate, 3);
		_os.Write(maxRebateAmount, 4);
		_os.Write(reason, 5, true);
	}

	/// <summary>
	/// Each Read receives the current value as its fallback, so a missing reason tag leaves the
	/// empty-string default in place.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		calculateInfo = _is.Read(calculateInfo, 0, isRequire: false);
		isRebate = _is.Read(isRebate, 1, isRequire: false);
		maxRebateNum = _is.Read(maxRebateNum, 2, isRequire: false);
		maxRebateRate = _is.Read(maxRebateRate, 3, isRequire: false);
		maxRebateAmount = _is.Read(maxRebateAmount, 4, isRequire: false);
		reason = _is.Read(reason, 5, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(calculateInfo, "calculateInfo");
		jceDisplayer.Display(isRebate, "isRebate");
		jceDisplayer.Display(maxRebateNum, "maxRebateNum");
		jceDisplayer.Display(maxRebateRate, "maxRebateRate");
		jceDisplayer.Display(maxRebateAmount, "maxRebateAmount");
		jceDisplayer.Display(reason, "reason");
	}
}
