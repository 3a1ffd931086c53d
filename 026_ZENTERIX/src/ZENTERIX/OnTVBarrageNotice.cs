/*
 * Holds one on-TV barrage notice: a user id, the barrage, nickname, noble and badge details,
 * avatar, and several flag integers. WriteTo and ReadFrom carry these fields through the Jce
 * stream under fixed tags 0 to 18. Display prints the same fields by name into a StringBuilder. A
 * field's tag is what pairs its write with its read, so a field added or moved must get the same
 * tag in both methods.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class OnTVBarrageNotice : JceStruct
	{
		/// <summary>
		/// The scalar fields start at zero, and each one backs the public property of the same name
		/// without the underscore.
		/// </summary>
		private long _lUid;
		private int _iNobleLevel;
		private long _lBadgeId;
		private int _iBadgeLevel;
		/// <summary>
		/// This is an int, so it is written and read with int width even though its prefix differs
		/// from the int fields.
		/// </summary>
		private int _lNobleValidDate;
		private int _iAwardMode;
		private long _lPid;
		private int _iBadgeType;
		private int _iSFFlag;
		private int _iCustomBadgeFlag;
		private int _iExtinguished;
		private int _iSFVariety;
		public long lUid
		{
			get { return _lUid; }
			set { _lUid = value; }
		}
		/// <summary>
		/// Nested Jce structs such as this one are auto-properties with no initializer, so they
		/// stay null until they are assigned or read.
		/// </summary>
		public OnTVBarrage tBarrage { get; set; }
		/// <summary>
		/// The string fields start as "" rather than null, so a fresh instance already has a string
		/// value to write or to pass to Read as a default.
		/// </summary>
		private string _sNickName = "";
		public string sNickName
		{
			get { return _sNickName; }
			set { _sNickName = value; }
		}
		public int iNobleLevel
		{
			get { return _iNobleLevel; }
			set { _iNobleLevel = value; }
		}
		public long lBadgeId
		{
			get { return _lBadgeId; }
			set { _lBadgeId = value; }
		}
		private string _sBadgeName = "";
		public string sBadgeName
		{
			get { return _sBadgeName; }
			set { _sBadgeName = value; }
		}
		public int iBadgeLevel
		{
			get { return _iBadgeLevel; }
			set { _iBadgeLevel = value; }
		}
		public int lNobleValidDate
		{
			get { return _lNobleValidDate; }
			set { _lNobleValidDate = value; }
		}
		public int iAwardMode
		{
			get { return _iAwardMode; }
			set { _iAwardMode = value; }
		}
		public long lPid
		{
			get { return _lPid; }
			set { _lPid = value; }
		}
		private string _sDiyIcon = "";
		public string sDiyIcon
		{
			get { return _sDiyIcon; }
			set { _sDiyIcon = value; }
		}
		public int iBadgeType
		{
			get { return _iBadgeType; }
			set { _iBadgeType = value; }
		}
		private string _sAvatarUrl = "";
		public string sAvatarUrl
		{
			get { return _sAvatarUrl; }
			set { _sAvatarUrl = value; }
		}
		public NobleLevelInfo tNobleLv { get; set; }
		public int iSFFlag
		{
			get { return _iSFFlag; }
			set { _iSFFlag = value; }
		}
		public int iCustomBadgeFlag
		{
			get { return _iCustomBadgeFlag; }
			set { _iCustomBadgeFlag = value; }
		}
		public CustomBadgeDynamicExternal tCustomBadgeEx { get; set; }
		public int iExtinguished
		{
			get { return _iExtinguished; }
			set { _iExtinguished = value; }
		}
		public int iSFVariety
		{
			get { return _iSFVariety; }
			set { _iSFVariety = value; }
		}
		/// <summary>
		/// Writes every field in ascending tag order, from lUid at 0 to iSFVariety at 18; ReadFrom
		/// expects the same numbering.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(tBarrage, 1);
			// Each string field is written through the overload that takes a third boolean, and
			// the nested structs and numbers are written without one.
			_os.Write(sNickName, 2, true);
			_os.Write(iNobleLevel, 3);
			_os.Write(lBadgeId, 4);
			_os.Write(sBadgeName, 5, true);
			_os.Write(iBadgeLevel, 6);
			_os.Write(lNobleValidDate, 7);
			_os.Write(iAwardMode, 8);
			_os.Write(lPid, 9);
			_os.Write(sDiyIcon, 10, true);
			_os.Write(iBadgeType, 11);
			_os.Write(sAvatarUrl, 12, true);
			_os.Write(tNobleLv, 13);
			_os.Write(iSFFlag, 14);
			_os.Write(iCustomBadgeFlag, 15);
			_os.Write(tCustomBadgeEx, 16);
			_os.Write(iExtinguished, 17);
			_os.Write(iSFVariety, 18);
		}
		/// <summary>
		/// Reads each tag with the required flag false and passes in the field's current value, so
		/// a tag missing from the stream leaves that field unchanged.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			// The struct overload of Read returns a general object, so each nested struct is cast
			// back to its concrete type.
			tBarrage = (OnTVBarrage) _is.Read(tBarrage, 1, false);
			sNickName = _is.Read(sNickName, 2, false);
			iNobleLevel = _is.Read(iNobleLevel, 3, false);
			lBadgeId = _is.Read(lBadgeId, 4, false);
			sBadgeName = _is.Read(sBadgeName, 5, false);
			iBadgeLevel = _is.Read(iBadgeLevel, 6, false);
			lNobleValidDate = _is.Read(lNobleValidDate, 7, false);
			iAwardMode = _is.Read(iAwardMode, 8, false);
			lPid = _is.Read(lPid, 9, false);
			sDiyIcon = _is.Read(sDiyIcon, 10, false);
			iBadgeType = _is.Read(iBadgeType, 11, false);
			sAvatarUrl = _is.Read(sAvatarUrl, 12, false);
			tNobleLv = (NobleLevelInfo) _is.Read(tNobleLv, 13, false);
			iSFFlag = _is.Read(iSFFlag, 14, false);
			iCustomBadgeFlag = _is.Read(iCustomBadgeFlag, 15, false);
			tCustomBadgeEx = (CustomBadgeDynamicExternal) _is.Read(tCustomBadgeEx, 16, false);
			iExtinguished = _is.Read(iExtinguished, 17, false);
			iSFVariety = _is.Read(iSFVariety, 18, false);
		}
		/// <summary>
		/// Prints every field with its property name through a JceDisplayer at the given indent
		/// level, in the same order as the tags.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(tBarrage, "tBarrage");
			_ds.Display(sNickName, "sNickName");
			_ds.Display(iNobleLevel, "iNobleLevel");
			_ds.Display(lBadgeId, "lBadgeId");
			_ds.Display(sBadgeName, "sBadgeName");
			_ds.Display(iBadgeLevel, "iBadgeLevel");
			_ds.Display(lNobleValidDate, "lNobleValidDate");
			_ds.Display(iAwardMode, "iAwardMode");
			_ds.Display(lPid, "lPid");
			_ds.Display(sDiyIcon, "sDiyIcon");
			_ds.Display(iBadgeType, "iBadgeType");
			_ds.Display(sAvatarUrl, "sAvatarUrl");
			_ds.Display(tNobleLv, "tNobleLv");
			_ds.Display(iSFFlag, "iSFFlag");
			_ds.Display(iCustomBadgeFlag, "iCustomBadgeFlag");
			_ds.Display(tCustomBadgeEx, "tCustomBadgeEx");
			_ds.Display(iExtinguished, "iExtinguished");
			_ds.Display(iSFVariety, "iSFVariety");
		}
	}
}
