/*
 * Packs several scalar fields, two strings, a nested GFUsr struct and a list of GFUsr into one JCE
 * struct, tagged 0 to 12. WriteTo and ReadFrom walk the tags in the same order, and Display
 * mirrors it. The nested struct and the list are auto-properties without initializers, so they
 * stay null until they are set or read.
 */
using System.Collections.Generic;
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardianFeedbackInfo : JceStruct
	{
		private long _lGFId;

		private long _lHomeUid;

		private long _lStartTime;

		private long _lEndTime;

		private int _iState;

		private string _sGFOrder = "";

		private int _iGFJoinLevel;

		private int _iAddressMode;

		private string _sAwardName = "";

		private int _iSupplyAwardNum;

		/// <summary>
		/// Declared as long despite its prefix, so tag 11 is written and read with the long
		/// overloads. Changing the type changes how the tag is read back.
		/// </summary>
		private long _iNumJoinUser;

		public long lGFId
		{
			get
			{
				return _lGFId;
			}
			set
			{
				_lGFId = value;
			}
		}

		/// <summary>
		/// Nested struct sent as tag 1. It has no initializer, so it is null on a new instance
		/// until the caller or ReadFrom sets it.
		/// </summary>
		public GFUsr tPid
		{
			get;
			set;
		}

		public long lHomeUid
		{
			get
			{
				return _lHomeUid;
			}
			set
			{
				_lHomeUid = value;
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

		public int iState
		{
			get
			{
				return _iState;
			}
			set
			{
				_iState = value;
			}
		}

		public string sGFOrder
		{
			get
			{
				return _sGFOrder;
			}
			set
			{
				_sGFOrder = value;
			}
		}

		public int iGFJoinLevel
		{
			get
			{
				return _iGFJoinLevel;
			}
			set
			{
				_iGFJoinLevel = value;
			}
		}

		public int iAddressMode
		{
			get
			{
				return _iAddressMode;
			}
			set
			{
				_iAddressMode = value;
			}
		}

		public string sAwardName
		{
			get
			{
				return _sAwardName;
			}
			set
			{
				_sAwardName = value;
			}
		}

		public int iSupplyAwardNum
		{
			get
			{
				return _iSupplyAwardNum;
			}
			set
			{
				_iSupplyAwardNum = value;
			}
		}

		public long iNumJoinUser
		{
			get
			{
				return _iNumJoinUser;
			}
			set
			{
				_iNumJoinUser = value;
			}
		}

		/// <summary>
		/// List of GFUsr entries sent as tag 12. Like tPid, it has no initializer and starts as
		/// null.
		/// </summary>
		public List<GFUsr> vAwardUser
		{
			get;
			set;
		}

		/// <summary>
		/// Writes tags 0 to 12 in order. The nested struct is cast to JceStruct and the list to
		/// object, and each cast picks the stream's overload for that kind of value.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lGFId, 0);
			// The JceStruct cast sends tPid through the struct overload, which nests GFUsr's own
			// tagged fields inside tag 1.
			_os.Write((JceStruct)tPid, 1);
			_os.Write(lHomeUid, 2);
			_os.Write(lStartTime, 3);
			_os.Write(lEndTime, 4);
			_os.Write(iState, 5);
			_os.Write(sGFOrder, 6, require: true);
			_os.Write(iGFJoinLevel, 7);
			_os.Write(iAddressMode, 8);
			_os.Write(sAwardName, 9, require: true);
			_os.Write(iSupplyAwardNum, 10);
			_os.Write(iNumJoinUser, 11);
			// The object cast sends the list through the general overload, which handles the list
			// and its GFUsr elements.
			_os.Write((object)vAwardUser, 12);
		}

		/// <summary>
		/// Reads the same tags in the same order, each optional. The struct and list reads also
		/// receive the current values of tPid and vAwardUser.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lGFId = _is.Read(lGFId, 0, require: false);
			// The generic read returns a value whose type is only known at run time, so it is cast
			// through object to GFUsr.
			tPid = (GFUsr)(object)_is.Read<GFUsr>(tPid, 1, require: false);
			lHomeUid = _is.Read(lHomeUid, 2, require: false);
			lStartTime = _is.Read(lStartTime, 3, require: false);
			lEndTime = _is.Read(lEndTime, 4, require: false);
			iState = _is.Read(iState, 5, require: false);
			sGFOrder = _is.Read(sGFOrder, 6, require: false);
			iGFJoinLevel = _is.Read(iGFJoinLevel, 7, require: false);
			iAddressMode = _is.Read(iAddressMode, 8, require: false);
			sAwardName = _is.Read(sAwardName, 9, require: false);
			iSupplyAwardNum = _is.Read(iSupplyAwardNum, 10, require: false);
			iNumJoinUser = _is.Read(iNumJoinUser, 11, require: false);
			// Same pattern as tPid: the generic read's result is cast through object to
			// List<GFUsr>.
			vAwardUser = (List<GFUsr>)(object)_is.Read<List<GFUsr>>(vAwardUser, 12, require: false);
		}

		/// <summary>
		/// The generic Display overloads handle the nested struct and the list. Scalars and strings
		/// use the plain ones.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(lGFId, "lGFId");
			jceDisplayer.Display<GFUsr>(tPid, "tPid");
			jceDisplayer.Display(lHomeUid, "lHomeUid");
			jceDisplayer.Display(lStartTime, "lStartTime");
			jceDisplayer.Display(lEndTime, "lEndTime");
			jceDisplayer.Display(iState, "iState");
			jceDisplayer.Display(sGFOrder, "sGFOrder");
			jceDisplayer.Display(iGFJoinLevel, "iGFJoinLevel");
			jceDisplayer.Display(iAddressMode, "iAddressMode");
			jceDisplayer.Display(sAwardName, "sAwardName");
			jceDisplayer.Display(iSupplyAwardNum, "iSupplyAwardNum");
			jceDisplayer.Display(iNumJoinUser, "iNumJoinUser");
			jceDisplayer.Display<GFUsr>(vAwardUser, "vAwardUser");
		}
	}
}
