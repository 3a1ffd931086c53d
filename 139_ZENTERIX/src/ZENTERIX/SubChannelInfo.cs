#pragma warning disable 1591

namespace ZENTERIX
{
	/// <summary>
	/// Wire record for one sub-channel. Each field is identified on the wire by its tag number, not
	/// by its name or position. WriteTo and ReadFrom must therefore give each field the same tag,
	/// and existing tags must never be renumbered.
	/// </summary>
	[System.Serializable()]
	public sealed class SubChannelInfo : Wup.Jce.JceStruct
	{
		private long _lSid;
		/// <summary>
		/// Strings start as "" rather than null, so a fresh instance can be written or displayed
		/// without setting any field.
		/// </summary>
		private string _sName = "";
		private long _lTemplateId;
		private int _iHavePW;
		private int _iLive;
		private long _lPid;
		private string _sPName = "";
		private int _iOrder;
		private long _lFatherId;
		private string _sLogo = "";
		private long _lSTid;

		public SubChannelInfo()
		{
		}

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

		public string sName
		{
			get
			{
				return _sName;
			}
			set
			{
				_sName = value;
			}
		}

		public long lTemplateId
		{
			get
			{
				return _lTemplateId;
			}
			set
			{
				_lTemplateId = value;
			}
		}

		public int iHavePW
		{
			get
			{
				return _iHavePW;
			}
			set
			{
				_iHavePW = value;
			}
		}

		public int iLive
		{
			get
			{
				return _iLive;
			}
			set
			{
				_iLive = value;
			}
		}

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		public string sPName
		{
			get
			{
				return _sPName;
			}
			set
			{
				_sPName = value;
			}
		}

		public int iOrder
		{
			get
			{
				return _iOrder;
			}
			set
			{
				_iOrder = value;
			}
		}

		public long lFatherId
		{
			get
			{
				return _lFatherId;
			}
			set
			{
				_lFatherId = value;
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

		public long lSTid
		{
			get
			{
				return _lSTid;
			}
			set
			{
				_lSTid = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lSid, 0);
			_os.Write(this.sName, 1, false);
			_os.Write(this.lTemplateId, 2);
			_os.Write(this.iHavePW, 3);
			_os.Write(this.iLive, 4);
			_os.Write(this.lPid, 5);
			_os.Write(this.sPName, 6, false);
			_os.Write(this.iOrder, 7);
			_os.Write(this.lFatherId, 8);
			_os.Write(this.sLogo, 9, false);
			_os.Write(this.lSTid, 10);
		}
		
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Every field is read as optional, with the current value passed in as the fallback
			// for a missing tag. A sender that leaves out later tags still parses.
			this.lSid = _is.Read(this.lSid, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.lTemplateId = _is.Read(this.lTemplateId, 2, false);
			this.iHavePW = _is.Read(this.iHavePW, 3, false);
			this.iLive = _is.Read(this.iLive, 4, false);
			this.lPid = _is.Read(this.lPid, 5, false);
			this.sPName = _is.Read(this.sPName, 6, false);
			this.iOrder = _is.Read(this.iOrder, 7, false);
			this.lFatherId = _is.Read(this.lFatherId, 8, false);
			this.sLogo = _is.Read(this.sLogo, 9, false);
			this.lSTid = _is.Read(this.lSTid, 10, false);
		}
		
		/// <summary>
		/// Prints in declaration order. The names here only label the output and have no effect on
		/// the wire format.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lSid, "lSid");
			_ds.Display(this.sName, "sName");
			_ds.Display(this.lTemplateId, "lTemplateId");
			_ds.Display(this.iHavePW, "iHavePW");
			_ds.Display(this.iLive, "iLive");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.sPName, "sPName");
			_ds.Display(this.iOrder, "iOrder");
			_ds.Display(this.lFatherId, "lFatherId");
			_ds.Display(this.sLogo, "sLogo");
			_ds.Display(this.lSTid, "lSTid");
		}
	}

}

#pragma warning restore 1591
