/*
 * Defines two Jce-serializable structs, one for a badge identifier and one for three badge effect
 * levels. Each writes its fields under fixed numeric tags, reads them back by the same tags, and
 * prints them by name through JceDisplayer.
 */
namespace ZENTERIX
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Text;
	using global::Wup.Jce;

	/// <summary><para>徽章的ID</para></summary>
	public sealed class CustomBadgeItemId: JceStruct
	{
		public int iBadgeType { get; set; }
		public long lBadgeId { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The tag number, not field order, identifies each value, so changing it breaks
			// reading data already written.
			_os.Write(iBadgeType, 0);
			_os.Write(lBadgeId, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The false flag makes the field optional: if tag 0 is absent, the current value is
			// kept.
			iBadgeType = _is.Read(iBadgeType, 0, false);
			lBadgeId = _is.Read(lBadgeId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);

			_ds.Display(iBadgeType, "iBadgeType");
			_ds.Display(lBadgeId, "lBadgeId");
		}
		
	}

	public sealed class CustomBadgeLevelControl: JceStruct
	{
		public int iEffectLevel { get; set; }
		public int iSFEffectLevel { get; set; }
		public int iYearSFEffectLevel { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// Tags 0 to 2 must match ReadFrom below.
			_os.Write(iEffectLevel, 0);
			_os.Write(iSFEffectLevel, 1);
			_os.Write(iYearSFEffectLevel, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iEffectLevel = _is.Read(iEffectLevel, 0, false);
			iSFEffectLevel = _is.Read(iSFEffectLevel, 1, false);
			iYearSFEffectLevel = _is.Read(iYearSFEffectLevel, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);

			_ds.Display(iEffectLevel, "iEffectLevel");
			_ds.Display(iSFEffectLevel, "iSFEffectLevel");
			_ds.Display(iYearSFEffectLevel, "iYearSFEffectLevel");
		}
		
	}

}
