/*
 * Game summary record holding a name, an id, a live count, an audience count, two image strings
 * and sJumpAction at Jce tags 0–6. Writing, reading and display all follow tag order, which is
 * also declaration order.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SSGameInfo : JceStruct
{
	/// <summary>
	/// Every backing field has an explicit initializer, "" for strings and 0 for ints, so a new
	/// instance has a defined value at every tag it writes.
	/// </summary>
	private string _sGameName = "";

	private int _iGameId = 0;

	private int _iLiveCount = 0;

	private int _iAudiences = 0;

	private string _sImgUrl = "";

	private string _sImgPhone = "";

	private string _sJumpAction = "";

	public string sGameName
	{
		get
		{
			return _sGameName;
		}
		set
		{
			_sGameName = value;
		}
	}

	public int iGameId
	{
		get
		{
			return _iGameId;
		}
		set
		{
			_iGameId = value;
		}
	}

	public int iLiveCount
	{
		get
		{
			return _iLiveCount;
		}
		set
		{
			_iLiveCount = value;
		}
	}

	public int iAudiences
	{
		get
		{
			return _iAudiences;
		}
		set
		{
			_iAudiences = value;
		}
	}

	public string sImgUrl
	{
		get
		{
			return _sImgUrl;
		}
		set
		{
			_sImgUrl = value;
		}
	}

	public string sImgPhone
	{
		get
		{
			return _sImgPhone;
		}
		set
		{
			_sImgPhone = value;
		}
	}

	public string sJumpAction
	{
		get
		{
			return _sJumpAction;
		}
		set
		{
			_sJumpAction = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		// Tag 0 here is a string, while in SSArticleInfo tag 0 is an int; each struct numbers its
		// own fields from 0.
		_os.Write(sGameName, 0, tag_require: true);
		_os.Write(iGameId, 1);
		_os.Write(iLiveCount, 2);
		_os.Write(iAudiences, 3);
		_os.Write(sImgUrl, 4, tag_require: true);
		_os.Write(sImgPhone, 5, tag_require: true);
		_os.Write(sJumpAction, 6, tag_require: true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Only the tag number links a value to its property, so tags 1–3 must stay paired with
		// iGameId, iLiveCount and iAudiences exactly as WriteTo sends them.
		sGameName = _is.Read(sGameName, 0, required: false);
		iGameId = _is.Read(iGameId, 1, required: false);
		iLiveCount = _is.Read(iLiveCount, 2, required: false);
		iAudiences = _is.Read(iAudiences, 3, required: false);
		sImgUrl = _is.Read(sImgUrl, 4, required: false);
		sImgPhone = _is.Read(sImgPhone, 5, required: false);
		sJumpAction = _is.Read(sJumpAction, 6, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(sGameName, "sGameName");
		jceDisplayer.Display(iGameId, "iGameId");
		jceDisplayer.Display(iLiveCount, "iLiveCount");
		jceDisplayer.Display(iAudiences, "iAudiences");
		jceDisplayer.Display(sImgUrl, "sImgUrl");
		jceDisplayer.Display(sImgPhone, "sImgPhone");
		jceDisplayer.Display(sJumpAction, "sJumpAction");
	}
}
