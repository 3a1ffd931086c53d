/*
 * Combines a nested DiscoverGameScheduleJumpInfo at tag 0 with the int iMatchPlayerScoreEntrance
 * at tag 1 for the Jce format.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class ScheduleExtraInfo : JceStruct
{
	private int _iMatchPlayerScoreEntrance = 0;

	/// <summary>
	/// This is an auto-property with no initializer, so it is null on a new instance, while the int
	/// backing field starts at 0.
	/// </summary>
	public DiscoverGameScheduleJumpInfo tJumpInfo { get; set; }

	public int iMatchPlayerScoreEntrance
	{
		get
		{
			return _iMatchPlayerScoreEntrance;
		}
		set
		{
			_iMatchPlayerScoreEntrance = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(tJumpInfo, 0);
		_os.Write(iMatchPlayerScoreEntrance, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// The nested object is read first and cast back to its declared type, matching tag 0 in
		// WriteTo.
		tJumpInfo = (DiscoverGameScheduleJumpInfo)_is.Read(tJumpInfo, 0, required: false);
		iMatchPlayerScoreEntrance = _is.Read(iMatchPlayerScoreEntrance, 1, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(tJumpInfo, "tJumpInfo");
		jceDisplayer.Display(iMatchPlayerScoreEntrance, "iMatchPlayerScoreEntrance");
	}
}
