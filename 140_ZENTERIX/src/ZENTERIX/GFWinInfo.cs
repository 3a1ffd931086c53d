/*
 * Holds three integers exchanged as a JCE struct. WriteTo puts them on the stream under tags 0, 1
 * and 2, ReadFrom takes them back by the same tags, and Display renders them as debug text. A
 * reader matches fields by tag number, not by position.
 */
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GFWinInfo : JceStruct
	{
		private int _iGuardianOpType;
		private int _iOpenDays;
		private int _iGuardType;

		public int iGuardianOpType
		{
			get
			{
				return _iGuardianOpType;
			}
			set
			{
				_iGuardianOpType = value;
			}
		}

		public int iOpenDays
		{
			get
			{
				return _iOpenDays;
			}
			set
			{
				_iOpenDays = value;
			}
		}

		public int iGuardType
		{
			get
			{
				return _iGuardType;
			}
			set
			{
				_iGuardType = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iGuardianOpType, 0);
			_os.Write(iOpenDays, 1);
			_os.Write(iGuardType, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read is optional and gets the field's current value as its fallback, so a
			// stream without a tag leaves that field unchanged.
			iGuardianOpType = _is.Read(iGuardianOpType, 0, require: false);
			iOpenDays = _is.Read(iOpenDays, 1, require: false);
			iGuardType = _is.Read(iGuardType, 2, require: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(iGuardianOpType, "iGuardianOpType");
			jceDisplayer.Display(iOpenDays, "iOpenDays");
			jceDisplayer.Display(iGuardType, "iGuardType");
		}
	}
}
