/*
 * Declares a Jce request and response pair. GetPatFaceInfoReq names a user by a UserId plus
 * iSceneType and iGid integers. GetPatFaceInfoResp returns a CacheInfo beside a PatFaceInfo. Each
 * struct serializes with WriteTo, decodes with ReadFrom using the same tag numbers, and prints
 * itself in tag order with Display. Because the response nests CacheInfo and PatFaceInfo, their
 * tag layouts are part of its wire format too. Scalar fields start at zero or an empty string,
 * while the struct-typed properties have no initializer and start null.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace LiveConfig
{
	/// <summary>
	/// Holds four integers at tags 0 to 3. None is computed here; each is set by the caller or by
	/// ReadFrom.
	/// </summary>
	public sealed class CacheInfo : JceStruct 
	{
		private int _iSourceType = 0;
		private int _iUpdateTime = 0;
		private int _iCurrentTime = 0;
		private int _iDiffTime = 0;

		public int iSourceType 
		{
			get
			{
				return this._iSourceType;
			}
			set
			{
				this._iSourceType = value;
			}
		}

		public int iUpdateTime 
		{
			get
			{
				return this._iUpdateTime;
			}
			set
			{
				this._iUpdateTime = value;
			}
		}

		public int iCurrentTime 
		{
			get
			{
				return this._iCurrentTime;
			}
			set
			{
				this._iCurrentTime = value;
			}
		}

		public int iDiffTime 
		{
			get
			{
				return this._iDiffTime;
			}
			set
			{
				this._iDiffTime = value;
			}
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(this.iSourceType, 0);
			_os.Write(this.iUpdateTime, 1);
			_os.Write(this.iCurrentTime, 2);
			_os.Write(this.iDiffTime, 3);
		}

		/// <summary>
		/// Each Read receives the field's current value and false as the require flag, so an absent
		/// tag leaves that field unchanged.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.iSourceType = _is.Read(this.iSourceType, 0, false);
			this.iUpdateTime = _is.Read(this.iUpdateTime, 1, false);
			this.iCurrentTime = _is.Read(this.iCurrentTime, 2, false);
			this.iDiffTime = _is.Read(this.iDiffTime, 3, false);
		}

		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(this.iSourceType, "iSourceType");
			_jd.Display(this.iUpdateTime, "iUpdateTime");
			_jd.Display(this.iCurrentTime, "iCurrentTime");
			_jd.Display(this.iDiffTime, "iDiffTime");
		}
	}

	/// <summary>
	/// Request struct with a UserId struct at tag 0, followed by the iSceneType and iGid integers
	/// at tags 1 and 2.
	/// </summary>
	public sealed class GetPatFaceInfoReq : JceStruct 
	{
		private int _iSceneType = 0;
		private int _iGid = 0;

		/// <summary>
		/// Has no initializer, so it is null until set or decoded. UserId comes from the ZENTERIX
		/// namespace.
		/// </summary>
		public UserId tId 
		{
			get;
			set;
		}

		public int iSceneType 
		{
			get
			{
				return this._iSceneType;
			}
			set
			{
				this._iSceneType = value;
			}
		}

		public int iGid 
		{
			get
			{
				return this._iGid;
			}
			set
			{
				this._iGid = value;
			}
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(this.tId, 0);
			_os.Write(this.iSceneType, 1);
			_os.Write(this.iGid, 2);
		}

		public override void ReadFrom(JceInputStream _is) 
		{
			// Read<UserId> returns an object, which is cast back to UserId before it is assigned.
			this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
			this.iSceneType = _is.Read(this.iSceneType, 1, false);
			this.iGid = _is.Read(this.iGid, 2, false);
		}

		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(this.tId, "tId");
			_jd.Display(this.iSceneType, "iSceneType");
			_jd.Display(this.iGid, "iGid");
		}
	}

	/// <summary>
	/// Response struct pairing a CacheInfo at tag 0 with a PatFaceInfo at tag 1. Both start null.
	/// </summary>
	public sealed class GetPatFaceInfoResp : JceStruct 
	{

		public CacheInfo tCacheInfo 
		{
			get;
			set;
		}

		public PatFaceInfo tPatFaceInfo 
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(this.tCacheInfo, 0);
			_os.Write(this.tPatFaceInfo, 1);
		}

		public override void ReadFrom(JceInputStream _is) 
		{
			this.tCacheInfo = (CacheInfo) _is.Read<CacheInfo>(this.tCacheInfo, 0, false);
			this.tPatFaceInfo = (PatFaceInfo) _is.Read<PatFaceInfo>(this.tPatFaceInfo, 1, false);
		}

		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			// The nested structs are passed to the generic Display overload with their concrete
			// types.
			_jd.Display<CacheInfo>(this.tCacheInfo, "tCacheInfo");
			_jd.Display<PatFaceInfo>(this.tPatFaceInfo, "tPatFaceInfo");
		}
	}

	/// <summary>
	/// Fourteen fields at tags 0 to 13: integers, seven strings, and three longs.
	/// </summary>
	public sealed class PatFaceInfo : JceStruct 
	{
		private int _iId = 0;
		private string _sName = "";
		private string _sFaceImg = "";
		private string _sFaceStaticImg = "";
		private int _iIsFloatBall = 0;
		private string _sFloatBallImg = "";
		private string _sFloatBallStaticImg = "";
		private int _iJumpType = 0;
		private string _sJumpUrl = "";
		/// <summary>
		/// lJumpUid, lStartTime and lEndTime are long, so they go through the 64-bit Write and Read
		/// overloads rather than the int ones.
		/// </summary>
		private long _lJumpUid = 0;
		private int _iPcOpenType = 0;
		private int _iShowType = 0;
		private long _lStartTime = 0;
		private long _lEndTime = 0;

		public int iId 
		{
			get
			{
				return this._iId;
			}
			set
			{
				this._iId = value;
			}
		}

		public string sName 
		{
			get
			{
				return this._sName;
			}
			set
			{
				this._sName = value;
			}
		}

		public string sFaceImg 
		{
			get
			{
				return this._sFaceImg;
			}
			set
			{
				this._sFaceImg = value;
			}
		}

		public string sFaceStaticImg 
		{
			get
			{
				return this._sFaceStaticImg;
			}
			set
			{
				this._sFaceStaticImg = value;
			}
		}

		public int iIsFloatBall 
		{
			get
			{
				return this._iIsFloatBall;
			}
			set
			{
				this._iIsFloatBall = value;
			}
		}

		public string sFloatBallImg 
		{
			get
			{
				return this._sFloatBallImg;
			}
			set
			{
				this._sFloatBallImg = value;
			}
		}

		public string sFloatBallStaticImg 
		{
			get
			{
				return this._sFloatBallStaticImg;
			}
			set
			{
				this._sFloatBallStaticImg = value;
			}
		}

		public int iJumpType 
		{
			get
			{
				return this._iJumpType;
			}
			set
			{
				this._iJumpType = value;
			}
		}

		public string sJumpUrl 
		{
			get
			{
				return this._sJumpUrl;
			}
			set
			{
				this._sJumpUrl = value;
			}
		}

		public long lJumpUid 
		{
			get
			{
				return this._lJumpUid;
			}
			set
			{
				this._lJumpUid = value;
			}
		}

		public int iPcOpenType 
		{
			get
			{
				return this._iPcOpenType;
			}
			set
			{
				this._iPcOpenType = value;
			}
		}

		public int iShowType 
		{
			get
			{
				return this._iShowType;
			}
			set
			{
				this._iShowType = value;
			}
		}

		public long lStartTime 
		{
			get
			{
				return this._lStartTime;
			}
			set
			{
				this._lStartTime = value;
			}
		}

		public long lEndTime 
		{
			get
			{
				return this._lEndTime;
			}
			set
			{
				this._lEndTime = value;
			}
		}

		/// <summary>
		/// Tags run from 0 to 13 in declaration order. A new field needs an unused tag, 14 or
		/// higher, in both WriteTo and ReadFrom, because a reused tag would be decoded into the
		/// wrong field by peers.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(this.iId, 0);
			// All seven string fields are written with the extra true argument, and the int and
			// long fields without it.
			_os.Write(this.sName, 1, true);
			_os.Write(this.sFaceImg, 2, true);
			_os.Write(this.sFaceStaticImg, 3, true);
			_os.Write(this.iIsFloatBall, 4);
			_os.Write(this.sFloatBallImg, 5, true);
			_os.Write(this.sFloatBallStaticImg, 6, true);
			_os.Write(this.iJumpType, 7);
			_os.Write(this.sJumpUrl, 8, true);
			_os.Write(this.lJumpUid, 9);
			_os.Write(this.iPcOpenType, 10);
			_os.Write(this.iShowType, 11);
			_os.Write(this.lStartTime, 12);
			_os.Write(this.lEndTime, 13);
		}

		/// <summary>
		/// The require flag is false throughout, so every tag is optional and an absent tag keeps
		/// the field's current value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) 
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.sFaceImg = _is.Read(this.sFaceImg, 2, false);
			this.sFaceStaticImg = _is.Read(this.sFaceStaticImg, 3, false);
			this.iIsFloatBall = _is.Read(this.iIsFloatBall, 4, false);
			this.sFloatBallImg = _is.Read(this.sFloatBallImg, 5, false);
			this.sFloatBallStaticImg = _is.Read(this.sFloatBallStaticImg, 6, false);
			this.iJumpType = _is.Read(this.iJumpType, 7, false);
			this.sJumpUrl = _is.Read(this.sJumpUrl, 8, false);
			this.lJumpUid = _is.Read(this.lJumpUid, 9, false);
			this.iPcOpenType = _is.Read(this.iPcOpenType, 10, false);
			this.iShowType = _is.Read(this.iShowType, 11, false);
			this.lStartTime = _is.Read(this.lStartTime, 12, false);
			this.lEndTime = _is.Read(this.lEndTime, 13, false);
		}

		public override void Display(StringBuilder _os, int _level) 
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(this.iId, "iId");
			_jd.Display(this.sName, "sName");
			_jd.Display(this.sFaceImg, "sFaceImg");
			_jd.Display(this.sFaceStaticImg, "sFaceStaticImg");
			_jd.Display(this.iIsFloatBall, "iIsFloatBall");
			_jd.Display(this.sFloatBallImg, "sFloatBallImg");
			_jd.Display(this.sFloatBallStaticImg, "sFloatBallStaticImg");
			_jd.Display(this.iJumpType, "iJumpType");
			_jd.Display(this.sJumpUrl, "sJumpUrl");
			_jd.Display(this.lJumpUid, "lJumpUid");
			_jd.Display(this.iPcOpenType, "iPcOpenType");
			_jd.Display(this.iShowType, "iShowType");
			_jd.Display(this.lStartTime, "lStartTime");
			_jd.Display(this.lEndTime, "lEndTime");
		}
	}
}
