/*
 * Carries the request that claims a treasure-box prize, as a JCE struct. WriteTo encodes the nine
 * fields under tags 0 to 8, ReadFrom decodes them from the same tags, and Display prints them by
 * name for logging. The tag numbers are the wire contract, so WriteTo and ReadFrom must give each
 * field the same number and match the peer's definition.
 */
namespace ZENTERIX
{
	using System.Text;
	using Wup.Jce;
	
	public sealed class AwardBoxPrizeReq : Wup.Jce.JceStruct 
	{

		/// <summary>
		/// Starts null, since the auto-property has no initializer. The other fields start at 0, at
		/// empty strings, or at 1.0 for fVersion.
		/// </summary>
		public UserId tId
		{
			get;set;
		}

		private long _lSid = 0;
		public long lSid
		{
			get
			{
				return _lSid;
			}
			set
			{
				_lSid = value;
			}
		}

		private long _lSubSid = 0;
		public long lSubSid
		{
			get
			{
				return _lSubSid;
			}
			set
			{
				_lSubSid = value;
			}
		}

		private int _iTaskId = 0;
		public int iTaskId
		{
			get
			{
				return _iTaskId;
			}
			set
			{
				_iTaskId = value;
			}
		}

		private string _sPassport = "";
		public string sPassport
		{
			get
			{
				return _sPassport;
			}
			set
			{
				_sPassport = value;
			}
		}

		private int _iFromType = 0;
		public int iFromType
		{
			get
			{
				return _iFromType;
			}
			set
			{
				_iFromType = value;
			}
		}

		private float _fVersion = 1.0f;
		public float fVersion
		{
			get
			{
				return _fVersion;
			}
			set
			{
				_fVersion = value;
			}
		}

		private string _sTime = "";
		public string sTime
		{
			get
			{
				return _sTime;
			}
			set
			{
				_sTime = value;
			}
		}

		private string _sMd5 = "";
		public string sMd5
		{
			get
			{
				return _sMd5;
			}
			set
			{
				_sMd5 = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os) 
		{
			_os.Write(tId, 0);
			_os.Write(lSid, 1);
			_os.Write(lSubSid, 2);
			_os.Write(iTaskId, 3);
			_os.Write(sPassport, 4, false);
			_os.Write(iFromType, 5);
			_os.Write(fVersion, 6);
			_os.Write(sTime, 7, false);
			_os.Write(sMd5, 8, false);
		}
		
		/// <summary>
		/// Each Read is given the field's current value and the false flag, which marks the tag as
		/// optional. The result overwrites the property, in the same tag order that WriteTo uses.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			tId = _is.Read(tId, 0, false);
			lSid = _is.Read(lSid, 1, false);
			lSubSid = _is.Read(lSubSid, 2, false);
			iTaskId = _is.Read(iTaskId, 3, false);
			sPassport = _is.Read(sPassport, 4, false);
			iFromType = _is.Read(iFromType, 5, false);
			fVersion = _is.Read(fVersion, 6, false);
			sTime = _is.Read(sTime, 7, false);
			sMd5 = _is.Read(sMd5, 8, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lSid, "lSid");
			_ds.Display(lSubSid, "lSubSid");
			_ds.Display(iTaskId, "iTaskId");
			_ds.Display(sPassport, "sPassport");
			_ds.Display(iFromType, "iFromType");
			_ds.Display(fVersion, "fVersion");
			_ds.Display(sTime, "sTime");
			_ds.Display(sMd5, "sMd5");
		}
	}
}
