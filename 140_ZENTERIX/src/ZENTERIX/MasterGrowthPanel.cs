/*
 * Defines three Jce-serializable structs: a master level record, a progress request, and a
 * progress response that embeds the level record and a MasterGrowInfo. Each struct's WriteTo
 * writes its fields to a JceOutputStream under fixed numeric tags in ascending order. ReadFrom
 * reads the fields back under the same tags, and Display prints them in that order through a
 * JceDisplayer. Every field is read with the required flag set to false, and the field's current
 * value is passed in as the default.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Holds three values for one master uid under tags 0 to 2, and is carried inside
	/// MasterLevelProgressRsp at tag 4 of that struct.
	/// </summary>
	public sealed class MasterLevelBase : JceStruct
	{
		private long _lMasterUid;
		public long lMasterUid
		{
			get
			{
				return this._lMasterUid;
			}
			set
			{
				this._lMasterUid = value;
			}
		}
		private int _iLevel;
		public int iLevel
		{
			get
			{
				return this._iLevel;
			}
			set
			{
				this._iLevel = value;
			}
		}
		private int _iLightUp;
		public int iLightUp
		{
			get
			{
				return this._iLightUp;
			}
			set
			{
				this._iLightUp = value;
			}
		}
		/// <summary>
		/// The tag numbers here are the wire contract shared with ReadFrom and with any peer that
		/// encodes this struct. Renumbering or reusing a tag in only one place makes the two sides
		/// disagree.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lMasterUid, 0);
			_os.Write(this.iLevel, 1);
			_os.Write(this.iLightUp, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Because the flag is false, a message without a tag is not rejected and the property
			// keeps the value it had before the read.
			this.lMasterUid = _is.Read(this.lMasterUid, 0, false);
			this.iLevel = _is.Read(this.iLevel, 1, false);
			this.iLightUp = _is.Read(this.iLightUp, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(this.lMasterUid, "lMasterUid");
			_jd.Display(this.iLevel, "iLevel");
			_jd.Display(this.iLightUp, "iLightUp");
		}
	}

	/// <summary>
	/// Pairs the caller's UserId at tag 0 with the master uid at tag 1.
	/// </summary>
	public sealed class MasterLevelProgressReq : JceStruct
	{
		public UserId tId { get; set; }
		private long _lMasterUid;
		public long lMasterUid
		{
			get
			{
				return this._lMasterUid;
			}
			set
			{
				this._lMasterUid = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// The cast to JceStruct selects the overload that encodes a nested struct.
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(this.lMasterUid, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// The current tId is passed to the generic Read as its default. The result comes back
			// as object and is cast back to UserId.
			this.tId = (UserId)(object)_is.Read<UserId>(this.tId, 0, false);
			this.lMasterUid = _is.Read(this.lMasterUid, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display<UserId>(this.tId, "tId");
			_jd.Display(this.lMasterUid, "lMasterUid");
		}
	}

	/// <summary>
	/// Its tags run from 0 to 8: nested structs at 0 and 4, experience values at 1 to 3, the level
	/// maximum at 5, and three strings at 6 to 8.
	/// </summary>
	public sealed class MasterLevelProgressRsp : JceStruct
	{
		public MasterLevelBase tBase { get; set; }
		private long _lExp;
		public long lExp
		{
			get
			{
				return this._lExp;
			}
			set
			{
				this._lExp = value;
			}
		}
		private long _lCurLevelExp;
		public long lCurLevelExp
		{
			get
			{
				return this._lCurLevelExp;
			}
			set
			{
				this._lCurLevelExp = value;
			}
		}
		private long _lNextLevelExp;
		public long lNextLevelExp
		{
			get
			{
				return this._lNextLevelExp;
			}
			set
			{
				this._lNextLevelExp = value;
			}
		}
		public MasterGrowInfo tGrowInfo { get; set; }
		private int _iLevelMax;
		public int iLevelMax
		{
			get
			{
				return this._iLevelMax;
			}
			set
			{
				this._iLevelMax = value;
			}
		}
		private string _sRuleUrl = "";
		public string sRuleUrl
		{
			get
			{
				return this._sRuleUrl;
			}
			set
			{
				this._sRuleUrl = value;
			}
		}
		private string _sTagUrl = "";
		public string sTagUrl
		{
			get
			{
				return this._sTagUrl;
			}
			set
			{
				this._sTagUrl = value;
			}
		}
		private string _sRankUrl = "";
		public string sRankUrl
		{
			get
			{
				return this._sRankUrl;
			}
			set
			{
				this._sRankUrl = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tBase, 0);
			_os.Write(this.lExp, 1);
			_os.Write(this.lCurLevelExp, 2);
			_os.Write(this.lNextLevelExp, 3);
			_os.Write((JceStruct)this.tGrowInfo, 4);
			_os.Write(this.iLevelMax, 5);
			_os.Write(this.sRuleUrl, 6, true);
			_os.Write(this.sTagUrl, 7, true);
			_os.Write(this.sRankUrl, 8, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Nested structs are read the same way as UserId in the request, using the existing
			// instance as the default.
			this.tBase = (MasterLevelBase)(object)_is.Read<MasterLevelBase>(this.tBase, 0, false);
			this.lExp = _is.Read(this.lExp, 1, false);
			this.lCurLevelExp = _is.Read(this.lCurLevelExp, 2, false);
			this.lNextLevelExp = _is.Read(this.lNextLevelExp, 3, false);
			this.tGrowInfo = (MasterGrowInfo)(object)_is.Read<MasterGrowInfo>(this.tGrowInfo, 4, false);
			this.iLevelMax = _is.Read(this.iLevelMax, 5, false);
			// The string fields follow the same optional rule as the numeric fields, so a missing
			// tag keeps the string as it was.
			this.sRuleUrl = _is.Read(this.sRuleUrl, 6, false);
			this.sTagUrl = _is.Read(this.sTagUrl, 7, false);
			this.sRankUrl = _is.Read(this.sRankUrl, 8, false);
		}
		/// <summary>
		/// The display order matches the tag order, so dumped output lines up with the wire layout
		/// when comparing messages.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display<MasterLevelBase>(this.tBase, "tBase");
			_jd.Display(this.lExp, "lExp");
			_jd.Display(this.lCurLevelExp, "lCurLevelExp");
			_jd.Display(this.lNextLevelExp, "lNextLevelExp");
			_jd.Display<MasterGrowInfo>(this.tGrowInfo, "tGrowInfo");
			_jd.Display(this.iLevelMax, "iLevelMax");
			_jd.Display(this.sRuleUrl, "sRuleUrl");
			_jd.Display(this.sTagUrl, "sTagUrl");
			_jd.Display(this.sRankUrl, "sRankUrl");
		}
	}
}
