/*
 * Serializes a fifteen-field Jce record at tags 0 to 14: two strings, nine ints, three longs and a
 * string-to-string map at tag 12. WriteTo emits the fields in ascending tag order, and ReadFrom
 * reads each one back by the same tag with the required flag off. Display appends the fields by
 * name in that same order. Most numbers default to 0, but iReplaced starts at 1, and mpReport has
 * no initializer, so it is null until it is set or read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	
	public sealed class LiveRoomPopupWindowSummary : Wup.Jce.JceStruct
	{
		#region JceStructV3
		/// <summary>
		/// To add a field, take tag 15 or higher and add matching lines to ReadFrom and Display.
		/// Reusing a tag below 15 would collide with an existing value.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sKey, 0, true);
			_os.Write(sName, 1, true);
			_os.Write(iTriggerType, 2);
			_os.Write(iBusinessType, 3);
			_os.Write(iEnterRoomDelaySeconds, 4);
			_os.Write(iAutoCloseSeconds, 5);
			_os.Write(iDayShowMaxCount, 6);
			_os.Write(lEndTimeStamp, 7);
			_os.Write(lRankValue, 8);
			_os.Write(iReplaced, 9);
			_os.Write(lStrategyTypeCombination, 10);
			_os.Write(iThrowAway, 11);
			_os.Write(mpReport, 12);
			_os.Write(iIsBindBottomBar, 13);
			_os.Write(iBindBottomBarItemType, 14);
		}
		/// <summary>
		/// On a new instance, any tag missing from the incoming data keeps its initializer: 0, "",
		/// 1 for iReplaced, or null for mpReport.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			sKey = _is.Read(sKey, 0, false);
			sName = _is.Read(sName, 1, false);
			iTriggerType = _is.Read(iTriggerType, 2, false);
			iBusinessType = _is.Read(iBusinessType, 3, false);
			iEnterRoomDelaySeconds = _is.Read(iEnterRoomDelaySeconds, 4, false);
			iAutoCloseSeconds = _is.Read(iAutoCloseSeconds, 5, false);
			iDayShowMaxCount = _is.Read(iDayShowMaxCount, 6, false);
			lEndTimeStamp = _is.Read(lEndTimeStamp, 7, false);
			lRankValue = _is.Read(lRankValue, 8, false);
			iReplaced = _is.Read(iReplaced, 9, false);
			lStrategyTypeCombination = _is.Read(lStrategyTypeCombination, 10, false);
			iThrowAway = _is.Read(iThrowAway, 11, false);
			// The map read returns object and needs this cast back to Dictionary<string, string>.
			mpReport = (Dictionary<System.String, System.String>)_is.Read(mpReport, 12, false);
			iIsBindBottomBar = _is.Read(iIsBindBottomBar, 13, false);
			iBindBottomBarItemType = _is.Read(iBindBottomBarItemType, 14, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sKey, "sKey");
			_ds.Display(sName, "sName");
			_ds.Display(iTriggerType, "iTriggerType");
			_ds.Display(iBusinessType, "iBusinessType");
			_ds.Display(iEnterRoomDelaySeconds, "iEnterRoomDelaySeconds");
			_ds.Display(iAutoCloseSeconds, "iAutoCloseSeconds");
			_ds.Display(iDayShowMaxCount, "iDayShowMaxCount");
			_ds.Display(lEndTimeStamp, "lEndTimeStamp");
			_ds.Display(lRankValue, "lRankValue");
			_ds.Display(iReplaced, "iReplaced");
			_ds.Display(lStrategyTypeCombination, "lStrategyTypeCombination");
			_ds.Display(iThrowAway, "iThrowAway");
			_ds.Display(mpReport, "mpReport");
			_ds.Display(iIsBindBottomBar, "iIsBindBottomBar");
			_ds.Display(iBindBottomBarItemType, "iBindBottomBarItemType");
		}
		#endregion

		#region Properties
		private string _sKey = "";
		public string sKey
		{
			get { return _sKey; }
			set { _sKey = value; }
		}

		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}

		private int _iTriggerType = 0;
		public int iTriggerType
		{
			get { return _iTriggerType; }
			set { _iTriggerType = value; }
		}

		private int _iBusinessType = 0;
		public int iBusinessType
		{
			get { return _iBusinessType; }
			set { _iBusinessType = value; }
		}

		private int _iEnterRoomDelaySeconds = 0;
		public int iEnterRoomDelaySeconds
		{
			get { return _iEnterRoomDelaySeconds; }
			set { _iEnterRoomDelaySeconds = value; }
		}

		private int _iAutoCloseSeconds = 0;
		public int iAutoCloseSeconds
		{
			get { return _iAutoCloseSeconds; }
			set { _iAutoCloseSeconds = value; }
		}

		private int _iDayShowMaxCount = 0;
		public int iDayShowMaxCount
		{
			get { return _iDayShowMaxCount; }
			set { _iDayShowMaxCount = value; }
		}

		/// <summary>
		/// Stored and written as given. Nothing in this class compares it with the clock or
		/// converts it.
		/// </summary>
		private long _lEndTimeStamp = 0;
		public long lEndTimeStamp
		{
			get { return _lEndTimeStamp; }
			set { _lEndTimeStamp = value; }
		}

		private long _lRankValue = 0;
		public long lRankValue
		{
			get { return _lRankValue; }
			set { _lRankValue = value; }
		}

		/// <summary>
		/// Initialized to 1, unlike every other number in this class, so a freshly constructed
		/// summary writes 1 at tag 9 unless the value is changed.
		/// </summary>
		private int _iReplaced = 1;
		public int iReplaced
		{
			get { return _iReplaced; }
			set { _iReplaced = value; }
		}

		/// <summary>
		/// Held as a single long at tag 10. This class does not split or interpret its bits.
		/// </summary>
		private long _lStrategyTypeCombination = 0;
		public long lStrategyTypeCombination
		{
			get { return _lStrategyTypeCombination; }
			set { _lStrategyTypeCombination = value; }
		}

		private int _iThrowAway = 0;
		public int iThrowAway
		{
			get { return _iThrowAway; }
			set { _iThrowAway = value; }
		}
		/// <summary>
		/// No initializer, so mpReport is null until a setter or ReadFrom assigns a dictionary.
		/// </summary>
		public Dictionary<string, string> mpReport
		{
			get;
			set;
		}

		private int _iIsBindBottomBar = 0;
		public int iIsBindBottomBar
		{
			get { return _iIsBindBottomBar; }
			set { _iIsBindBottomBar = value; }
		}

		private int _iBindBottomBarItemType = 0;
		public int iBindBottomBarItemType
		{
			get { return _iBindBottomBarItemType; }
			set { _iBindBottomBarItemType = value; }
		}
		#endregion
	}
}
