/*
 * Describes a PC sell module made of a header section and a list of goods, where each item can
 * carry rebate data from PlayMallObtain. PcSellModule serializes its ids, strings and jump link,
 * with the goods list under tag 4 encoded as nested PcSellModuleGoods structs. Each item in turn
 * nests a UserRebateObtainInfo under tag 7. Reading follows the same tags, so these classes and
 * the rebate type must agree on tag numbers.
 */
#define TRACE
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using PlayMallObtain;

namespace PlayMallNewHome;

public sealed class PcSellModule : JceStruct
{
	private long _id;

	private long _shopId;

	/// <summary>
	/// String fields start empty rather than null, so a module read from data missing these tags
	/// yields empty strings, not null.
	/// </summary>
	private string _gameIcon = "";

	private string _moduleName = "";

	private string _jumpUrl = "";

	public long id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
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

	public string gameIcon
	{
		get
		{
			return _gameIcon;
		}
		set
		{
			_gameIcon = value;
		}
	}

	public string moduleName
	{
		get
		{
			return _moduleName;
		}
		set
		{
			_moduleName = value;
		}
	}

	/// <summary>
	/// goodsList has no initializer, so it stays null until it is set or read from tag 4.
	/// </summary>
	public List<PcSellModuleGoods> goodsList { get; set; }

	public string jumpUrl
	{
		get
		{
			return _jumpUrl;
		}
		set
		{
			_jumpUrl = value;
		}
	}

	public PcSellModule()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(id, 0);
		_os.Write(shopId, 1);
		_os.Write(gameIcon, 2, true);
		_os.Write(moduleName, 3, true);
		_os.Write(goodsList, 4);
		_os.Write(jumpUrl, 5, true);
	}

	/// <summary>
	/// Fields are read under the same tags 0 through 5 that WriteTo uses, and each read is
	/// optional.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		id = _is.Read(id, 0, isRequire: false);
		shopId = _is.Read(shopId, 1, isRequire: false);
		gameIcon = _is.Read(gameIcon, 2, isRequire: false);
		moduleName = _is.Read(moduleName, 3, isRequire: false);
		goodsList = _is.Read(goodsList, 4, isRequire: false);
		jumpUrl = _is.Read(jumpUrl, 5, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(id, "id");
		jceDisplayer.Display(shopId, "shopId");
		jceDisplayer.Display(gameIcon, "gameIcon");
		jceDisplayer.Display(moduleName, "moduleName");
		jceDisplayer.Display(goodsList, "goodsList");
		jceDisplayer.Display(jumpUrl, "jumpUrl");
	}
}

public sealed class PcSellModuleGoods : JceStruct
{
	private long _id;

	private long _shopId;

	private string _goodsName = "";

	private string _goodsImage = "";

	private long _goodsPrice;

	private string _labelName = "";

	private string _jumpUrl = "";

	public long id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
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

	public string goodsName
	{
		get
		{
			return _goodsName;
		}
		set
		{
			_goodsName = value;
		}
	}

	public string goodsImage
	{
		get
		{
			return _goodsImage;
		}
		set
		{
			_goodsImage = value;
		}
	}

	public long goodsPrice
	{
		get
		{
			return _goodsPrice;
		}
		set
		{
			_goodsPrice = value;
		}
	}

	public string labelName
	{
		get
		{
			return _labelName;
		}
		set
		{
			_labelName = value;
		}
	}

	public string jumpUrl
	{
		get
		{
			return _jumpUrl;
		}
		set
		{
			_jumpUrl = value;
		}
	}

	/// <summary>
	/// obtainInfo links an item to the rebate structure; without an assignment it is null, and it
	/// is still handed to Write under tag 7.
	/// </summary>
	public UserRebateObtainInfo obtainInfo { get; set; }

	public PcSellModuleGoods()
	{
	}

	/// <summary>
	/// Tag order is id, shopId, name, image, price, label, link, then rebate info, so the tags run
	/// without gaps from 0 through 7.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(id, 0);
		_os.Write(shopId, 1);
		_os.Write(goodsName, 2, true);
		_os.Write(goodsImage, 3, true);
		_os.Write(goodsPrice, 4);
		_os.Write(labelName, 5, true);
		_os.Write(jumpUrl, 6, true);
		_os.Write(obtainInfo, 7);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		id = _is.Read(id, 0, isRequire: false);
		shopId = _is.Read(shopId, 1, isRequire: false);
		goodsName = _is.Read(goodsName, 2, isRequire: false);
		goodsImage = _is.Read(goodsImage, 3, isRequire: false);
		goodsPrice = _is.Read(goodsPrice, 4, isRequire: false);
		labelName = _is.Read(labelName, 5, isRequire: false);
		jumpUrl = _is.Read(jumpUrl, 6, isRequire: false);
		obtainInfo = _is.Read(obtainInfo, 7, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(id, "id");
		jceDisplayer.Display(shopId, "shopId");
		jceDisplayer.Display(goodsName, "goodsName");
		jceDisplayer.Display(goodsImage, "goodsImage");
		jceDisplayer.Display(goodsPrice, "goodsPrice");
		jceDisplayer.Display(labelName, "labelName");
		jceDisplayer.Display(jumpUrl, "jumpUrl");
		jceDisplayer.Display(obtainInfo, "obtainInfo");
	}
}
