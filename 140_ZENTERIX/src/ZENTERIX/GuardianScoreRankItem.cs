/*
 * Describes one rank entry as a JCE struct with thirteen fields, tagged 0 to 12. These include
 * three strings and a nested NobleLevelInfo struct at tag 9. Lists of this type are carried by
 * GuardianScoreRankPanelRsp at its tag 0, so any change to these tags also affects how that
 * response is read. WriteTo, ReadFrom and Display use the same order.
 */
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardianScoreRankItem : JceStruct
	{
		private long _lUid;

		/// <summary>
		/// The three string fields (sNickName, sLogo and sGuardIcon) start as empty strings, so
		/// their required writes have a value on a new instance.
		/// </summary>
		private string _sNickName = "";

		private string _sLogo = "";

		private long _lScore;

		private int _iRank;

		private int _iGuardLevel;

		private int _iGuardType;

		private long _lStartTime;

		private long _lEndTime;

		private string _sGuardIcon = "";

		private long _lDecoId;

		private int _iAccompanyDay;

		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}

		public string sNickName
		{
			get
			{
				return _sNickName;
			}
			set
			{
				_sNickName = value;
			}
		}

		public string sLogo
		{
			get
			{
				return _sLogo;
			}
			set
			{
				_sLogo = value;
			}
		}

		public long lScore
		{
			get
			{
				return _lScore;
			}
			set
			{
				_lScore = value;
			}
		}

		public int iRank
		{
			get
			{
				return _iRank;
			}
			set
			{
				_iRank = value;
			}
		}

		public int iGuardLevel
		{
			get
			{
				return _iGuardLevel;
			}
			set
			{
				_iGuardLevel = value;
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

		public long lStartTime
		{
			get
			{
				return _lStartTime;
			}
			set
			{
				_lStartTime = value;
			}
		}

		public long lEndTime
		{
			get
			{
				return _lEndTime;
			}
			set
			{
				_lEndTime = value;
			}
		}

		/// <summary>
		/// Nested struct at tag 9. As an auto-property without an initializer it starts as null,
		/// unlike the string fields, which start empty.
		/// </summary>
		public NobleLevelInfo tNobleLevel
		{
			get;
			set;
		}

		public string sGuardIcon
		{
			get
			{
				return _sGuardIcon;
			}
			set
			{
				_sGuardIcon = value;
			}
		}

		public long lDecoId
		{
			get
			{
				return _lDecoId;
			}
			set
			{
				_lDecoId = value;
			}
		}

		public int iAccompanyDay
		{
			get
			{
				return _iAccompanyDay;
			}
			set
			{
				_iAccompanyDay = value;
			}
		}

		/// <summary>
		/// Writes tags 0 to 12 in order. Strings go with require: true, and the nested struct is
		/// cast to JceStruct to select the struct overload.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(sNickName, 1, require: true);
			_os.Write(sLogo, 2, require: true);
			_os.Write(lScore, 3);
			_os.Write(iRank, 4);
			_os.Write(iGuardLevel, 5);
			_os.Write(iGuardType, 6);
			_os.Write(lStartTime, 7);
			_os.Write(lEndTime, 8);
			// The JceStruct cast nests NobleLevelInfo's own tagged fields inside tag 9 of this
			// struct.
			_os.Write((JceStruct)tNobleLevel, 9);
			_os.Write(sGuardIcon, 10, require: true);
			_os.Write(lDecoId, 11);
			_os.Write(iAccompanyDay, 12);
		}

		/// <summary>
		/// Reads each tag with require: false, giving the current value as a fallback. A missing
		/// tag therefore keeps whatever the instance held before the call.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, require: false);
			sNickName = _is.Read(sNickName, 1, require: false);
			sLogo = _is.Read(sLogo, 2, require: false);
			lScore = _is.Read(lScore, 3, require: false);
			iRank = _is.Read(iRank, 4, require: false);
			iGuardLevel = _is.Read(iGuardLevel, 5, require: false);
			iGuardType = _is.Read(iGuardType, 6, require: false);
			lStartTime = _is.Read(lStartTime, 7, require: false);
			lEndTime = _is.Read(lEndTime, 8, require: false);
			// The generic read's result is cast through object to NobleLevelInfo, the same pattern
			// used for every nested struct in these types.
			tNobleLevel = (NobleLevelInfo)(object)_is.Read<NobleLevelInfo>(tNobleLevel, 9, require: false);
			sGuardIcon = _is.Read(sGuardIcon, 10, require: false);
			lDecoId = _is.Read(lDecoId, 11, require: false);
			iAccompanyDay = _is.Read(iAccompanyDay, 12, require: false);
		}

		/// <summary>
		/// Lists the fields in tag order and uses the generic overload for the nested
		/// NobleLevelInfo.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(lUid, "lUid");
			jceDisplayer.Display(sNickName, "sNickName");
			jceDisplayer.Display(sLogo, "sLogo");
			jceDisplayer.Display(lScore, "lScore");
			jceDisplayer.Display(iRank, "iRank");
			jceDisplayer.Display(iGuardLevel, "iGuardLevel");
			jceDisplayer.Display(iGuardType, "iGuardType");
			jceDisplayer.Display(lStartTime, "lStartTime");
			jceDisplayer.Display(lEndTime, "lEndTime");
			jceDisplayer.Display<NobleLevelInfo>(tNobleLevel, "tNobleLevel");
			jceDisplayer.Display(sGuardIcon, "sGuardIcon");
			jceDisplayer.Display(lDecoId, "lDecoId");
			jceDisplayer.Display(iAccompanyDay, "iAccompanyDay");
		}
	}
}
