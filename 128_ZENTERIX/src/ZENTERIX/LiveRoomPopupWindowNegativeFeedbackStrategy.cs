/*
 * Wraps one int at Jce tag 0 that defaults to 0. WriteTo writes it, ReadFrom restores it and
 * Display appends it by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class LiveRoomPopupWindowNegativeFeedbackStrategy : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iUserCloseGapSeconds, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iUserCloseGapSeconds = _is.Read(iUserCloseGapSeconds, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iUserCloseGapSeconds, "iUserCloseGapSeconds");
		}
		#endregion

		#region Properties
		/// <summary>
		/// Stored as a plain int with no range check, so any value, including a negative one, is
		/// serialized as given.
		/// </summary>
		private int _iUserCloseGapSeconds = 0;
		public int iUserCloseGapSeconds
		{
			get { return _iUserCloseGapSeconds; }
			set { _iUserCloseGapSeconds = value; }
		}
		#endregion
	}
}
