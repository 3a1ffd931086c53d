/*
 * Encodes eight values for an extension type's icon, seven ints and one string, under Jce tags 0
 * through 7, and is nested at tag 10 of ExtTypeAuthority. WriteTo, ReadFrom and Display handle the
 * fields in the same tag order.
 */
using System.Text;

using Wup.Jce;

namespace MidExtQuery 
{
public sealed class ExtTypeIconInfo : JceStruct
{
	public ExtTypeIconInfo()
	{
	}

	public int showFlag
	{
		get { return _showFlag; }
		set { _showFlag = value; }
	}
	int _showFlag;

	/// <summary>
	/// The time values here are 32-bit ints, unlike the long redDotTriggerTime in ExtMain, so
	/// whatever time unit is used must fit in the int range.
	/// </summary>
	public int triggerTime
	{
		get { return _triggerTime; }
		set { _triggerTime = value; }
	}
	int _triggerTime;

	public int isCountDown
	{
		get { return _isCountDown; }
		set { _isCountDown = value; }
	}
	int _isCountDown;

	public int countDown
	{
		get { return _countDown; }
		set { _countDown = value; }
	}
	int _countDown;

	public int serverCurrentTime
	{
		get { return _serverCurrentTime; }
		set { _serverCurrentTime = value; }
	}
	int _serverCurrentTime;

	public int isCornerMark
	{
		get { return _isCornerMark; }
		set { _isCornerMark = value; }
	}
	int _isCornerMark;

	public string cornerMarkUrl
	{
		get { return _cornerMarkUrl; }
		set { _cornerMarkUrl = value; }
	}
	string _cornerMarkUrl = "";

	public int entranceSite
	{
		get { return _entranceSite; }
		set { _entranceSite = value; }
	}
	int _entranceSite;

	/// <summary>
	/// Only the string at tag 6 gets the extra true argument, and all seven int writes use the
	/// two-argument form.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(showFlag, 0);
		_os.Write(triggerTime, 1);
		_os.Write(isCountDown, 2);
		_os.Write(countDown, 3);
		_os.Write(serverCurrentTime, 4);
		_os.Write(isCornerMark, 5);
		_os.Write(cornerMarkUrl, 6, true);
		_os.Write(entranceSite, 7);
	}

	/// <summary>
	/// Every read is optional with the current value as the fallback, so absent tags leave the
	/// current values in place.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		showFlag = _is.Read(showFlag, 0, false);
		triggerTime = _is.Read(triggerTime, 1, false);
		isCountDown = _is.Read(isCountDown, 2, false);
		countDown = _is.Read(countDown, 3, false);
		serverCurrentTime = _is.Read(serverCurrentTime, 4, false);
		isCornerMark = _is.Read(isCornerMark, 5, false);
		cornerMarkUrl = _is.Read(cornerMarkUrl, 6, false);
		entranceSite = _is.Read(entranceSite, 7, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(showFlag, "showFlag");
		_ds.Display(triggerTime, "triggerTime");
		_ds.Display(isCountDown, "isCountDown");
		_ds.Display(countDown, "countDown");
		_ds.Display(serverCurrentTime, "serverCurrentTime");
		_ds.Display(isCornerMark, "isCornerMark");
		_ds.Display(cornerMarkUrl, "cornerMarkUrl");
		_ds.Display(entranceSite, "entranceSite");
	}
}
}
