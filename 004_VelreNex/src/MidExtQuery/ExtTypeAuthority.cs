/*
 * Serializes a set of integer settings for an extension type through Jce, using tags 0 through 18.
 * Along with sixteen ints it holds a nested ExtTypeIconInfo at tag 10, a list of ExtAPIAuthority
 * entries at tag 11 and a string-to-string map at tag 18. WriteTo, ReadFrom and Display walk the
 * nineteen fields in the same tag order, and that order has to be kept when members change.
 */
using System.Text;
using System.Collections.Generic;

using Wup.Jce;

namespace MidExtQuery 
{
public sealed class ExtTypeAuthority : JceStruct
{
	public ExtTypeAuthority()
	{
	}

	/// <summary>
	/// The int members, including the is-prefixed ones, default to 0 and are written and read as
	/// plain ints; no value range is enforced here.
	/// </summary>
	public int width
	{
		get { return _width; }
		set { _width = value; }
	}
	int _width;

	public int height
	{
		get { return _height; }
		set { _height = value; }
	}
	int _height;

	public int posX
	{
		get { return _posX; }
		set { _posX = value; }
	}
	int _posX;

	public int posY
	{
		get { return _posY; }
		set { _posY = value; }
	}
	int _posY;

	public int isCanClose
	{
		get { return _isCanClose; }
		set { _isCanClose = value; }
	}
	int _isCanClose;

	public int isCanDrag
	{
		get { return _isCanDrag; }
		set { _isCanDrag = value; }
	}
	int _isCanDrag;

	public int isProfileControlShow
	{
		get { return _isProfileControlShow; }
		set { _isProfileControlShow = value; }
	}
	int _isProfileControlShow;

	public int maxShowCount
	{
		get { return _maxShowCount; }
		set { _maxShowCount = value; }
	}
	int _maxShowCount;

	public int isNeedAuth
	{
		get { return _isNeedAuth; }
		set { _isNeedAuth = value; }
	}
	int _isNeedAuth;

	public int isNeedLogin
	{
		get { return _isNeedLogin; }
		set { _isNeedLogin = value; }
	}
	int _isNeedLogin;

	/// <summary>
	/// The reference-typed members (the icon info, the list and the map) have no initializer and
	/// start as null.
	/// </summary>
	public ExtTypeIconInfo extTypeIconInfo
	{
		get;
		set;
	}

	public List<ExtAPIAuthority> apiAuthority
	{
		get;
		set;
	}

	public int weight
	{
		get { return _weight; }
		set { _weight = value; }
	}
	int _weight;

	public int frameType
	{
		get { return _frameType; }
		set { _frameType = value; }
	}
	int _frameType;

	public int isSilenceRun
	{
		get { return _isSilenceRun; }
		set { _isSilenceRun = value; }
	}
	int _isSilenceRun;

	public int popupContainer
	{
		get { return _popupContainer; }
		set { _popupContainer = value; }
	}
	int _popupContainer;

	public int popupLevel
	{
		get { return _popupLevel; }
		set { _popupLevel = value; }
	}
	int _popupLevel;

	public int autoRecovery
	{
		get { return _autoRecovery; }
		set { _autoRecovery = value; }
	}
	int _autoRecovery;

	public Dictionary<string, string> customParam
	{
		get;
		set;
	}

	/// <summary>
	/// Tags run 0 to 18 without gaps, and data encoded with these numbers depends on them, so
	/// renumbering a field breaks decoding of existing data.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(width, 0);
		_os.Write(height, 1);
		_os.Write(posX, 2);
		_os.Write(posY, 3);
		_os.Write(isCanClose, 4);
		_os.Write(isCanDrag, 5);
		_os.Write(isProfileControlShow, 6);
		_os.Write(maxShowCount, 7);
		_os.Write(isNeedAuth, 8);
		_os.Write(isNeedLogin, 9);
		_os.Write((JceStruct)extTypeIconInfo, 10);
		// The list is cast to object so the general object overload of Write handles it, while the
		// map at tag 18 is cast to IDictionary to pick the map overload.
		_os.Write((object)apiAuthority, 11);
		_os.Write(weight, 12);
		_os.Write(frameType, 13);
		_os.Write(isSilenceRun, 14);
		_os.Write(popupContainer, 15);
		_os.Write(popupLevel, 16);
		_os.Write(autoRecovery, 17);
		_os.Write((System.Collections.IDictionary)customParam, 18);
	}

	/// <summary>
	/// No tag is marked required, so each read falls back to the current value when its tag is
	/// absent.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		width = _is.Read(width, 0, false);
		height = _is.Read(height, 1, false);
		posX = _is.Read(posX, 2, false);
		posY = _is.Read(posY, 3, false);
		isCanClose = _is.Read(isCanClose, 4, false);
		isCanDrag = _is.Read(isCanDrag, 5, false);
		isProfileControlShow = _is.Read(isProfileControlShow, 6, false);
		maxShowCount = _is.Read(maxShowCount, 7, false);
		isNeedAuth = _is.Read(isNeedAuth, 8, false);
		isNeedLogin = _is.Read(isNeedLogin, 9, false);
		extTypeIconInfo = (ExtTypeIconInfo)_is.Read(extTypeIconInfo, 10, false);
		// The generic Read returns object, so the result is cast to the concrete list type; the
		// map at tag 18 is handled the same way.
		apiAuthority = (List<ExtAPIAuthority>)_is.Read(apiAuthority, 11, false);
		weight = _is.Read(weight, 12, false);
		frameType = _is.Read(frameType, 13, false);
		isSilenceRun = _is.Read(isSilenceRun, 14, false);
		popupContainer = _is.Read(popupContainer, 15, false);
		popupLevel = _is.Read(popupLevel, 16, false);
		autoRecovery = _is.Read(autoRecovery, 17, false);
		customParam = (Dictionary<string, string>)_is.Read(customParam, 18, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(width, "width");
		_ds.Display(height, "height");
		_ds.Display(posX, "posX");
		_ds.Display(posY, "posY");
		_ds.Display(isCanClose, "isCanClose");
		_ds.Display(isCanDrag, "isCanDrag");
		_ds.Display(isProfileControlShow, "isProfileControlShow");
		_ds.Display(maxShowCount, "maxShowCount");
		_ds.Display(isNeedAuth, "isNeedAuth");
		_ds.Display(isNeedLogin, "isNeedLogin");
		_ds.Display(extTypeIconInfo, "extTypeIconInfo");
		_ds.Display(apiAuthority, "apiAuthority");
		_ds.Display(weight, "weight");
		_ds.Display(frameType, "frameType");
		_ds.Display(isSilenceRun, "isSilenceRun");
		_ds.Display(popupContainer, "popupContainer");
		_ds.Display(popupLevel, "popupLevel");
		_ds.Display(autoRecovery, "autoRecovery");
		_ds.Display(customParam, "customParam");
	}
}
}
