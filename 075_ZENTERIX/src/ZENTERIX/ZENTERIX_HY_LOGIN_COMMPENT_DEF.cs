/*
 * Two request/response pairs of Jce structs. Each WriteTo emits fields in ascending tag order,
 * ReadFrom reads the same tags back with each field's current value as the fallback, and Display
 * writes each field with its name through JceDisplayer at the given nesting level. The two request
 * types share most field names but not all tag numbers, so each must be decoded with its own type.
 * String backing fields start as "", while tId and the dictionaries start as null.
 */
using SelmeNia.CrossAdvertise;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using Wup.Jce;


namespace ZENTERIX
{
	/// <summary>
	/// Holds eight fields at tags 0 to 7; tId is a nested UserId struct at tag 0.
	/// </summary>
	public sealed class AwardADTaskReq : JceStruct
	{
		public UserId tId { get; set; }


		/// <summary>
		/// The properties are plain pass-throughs to their backing fields, with no checks on range
		/// or null.
		/// </summary>
		private int _iBusiness;

		public int iBusiness
		{
			get
			{
				return _iBusiness;
			}
			set
			{
				_iBusiness = value;
			}
		}

		private string _sTaskId = "";


		public string sTaskId
		{
			get
			{
				return _sTaskId;
			}
			set
			{
				_sTaskId = value;
			}
		}

		private int _iOpType;


		public int iOpType
		{
			get
			{
				return _iOpType;
			}
			set
			{
				_iOpType = value;
			}
		}

		/// <summary>
		/// sADuuid at tag 4 appears only in this request. It moves iRoundLoopStart to tag 5 and
		/// sAppId to tag 6, one higher than in GetADTaskReq.
		/// </summary>
		private string _sADuuid = "";


		public string sADuuid
		{
			get
			{
				return _sADuuid;
			}
			set
			{
				_sADuuid = value;
			}
		}

		private int _iRoundLoopStart;


		public int iRoundLoopStart
		{
			get
			{
				return _iRoundLoopStart;
			}
			set
			{
				_iRoundLoopStart = value;
			}
		}

		private string _sAppId = "";


		public string sAppId
		{
			get
			{
				return _sAppId;
			}
			set
			{
				_sAppId = value;
			}
		}

		private string _sExArgs = "";


		public string sExArgs
		{
			get
			{
				return _sExArgs;
			}
			set
			{
				_sExArgs = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The nested UserId is written as a struct at tag 0, ahead of the scalar fields.
			_os.Write(tId, 0);
			_os.Write(iBusiness, 1);
			_os.Write(sTaskId, 2, require: true);
			_os.Write(iOpType, 3);
			_os.Write(sADuuid, 4, require: true);
			_os.Write(iRoundLoopStart, 5);
			_os.Write(sAppId, 6, require: true);
			_os.Write(sExArgs, 7, require: true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The current tId is passed in like every other field, and the result is cast back to
			// UserId.
			tId = (UserId)_is.Read(tId, 0, require: false);
			iBusiness = _is.Read(iBusiness, 1, require: false);
			sTaskId = _is.Read(sTaskId, 2, require: false);
			iOpType = _is.Read(iOpType, 3, require: false);
			sADuuid = _is.Read(sADuuid, 4, require: false);
			iRoundLoopStart = _is.Read(iRoundLoopStart, 5, require: false);
			sAppId = _is.Read(sAppId, 6, require: false);
			sExArgs = _is.Read(sExArgs, 7, require: false);
		}

		/// <summary>
		/// Fields are dumped in tag order under literal names, so renaming a property does not
		/// change the dump text.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(tId, "tId");
			jceDisplayer.Display(iBusiness, "iBusiness");
			jceDisplayer.Display(sTaskId, "sTaskId");
			jceDisplayer.Display(iOpType, "iOpType");
			jceDisplayer.Display(sADuuid, "sADuuid");
			jceDisplayer.Display(iRoundLoopStart, "iRoundLoopStart");
			jceDisplayer.Display(sAppId, "sAppId");
			jceDisplayer.Display(sExArgs, "sExArgs");
		}
	}
	/// <summary>
	/// Holds a code at tag 0 and a message at tag 1, then three round counters at tags 2 to 4 and
	/// two int-to-int maps at tags 5 and 6.
	/// </summary>
	public sealed class AwardADTaskRsp : JceStruct
	{
		private int _iCode;

		public int iCode
		{
			get
			{
				return _iCode;
			}
			set
			{
				_iCode = value;
			}
		}

		private string _sMsg = "";


		public string sMsg
		{
			get
			{
				return _sMsg;
			}
			set
			{
				_sMsg = value;
			}
		}

		private int _iRound;

		public int iRound
		{
			get
			{
				return _iRound;
			}
			set
			{
				_iRound = value;
			}
		}

		private int _iRoundMax;

		public int iRoundMax
		{
			get
			{
				return _iRoundMax;
			}
			set
			{
				_iRoundMax = value;
			}
		}

		private int _iLucky;

		public int iLucky
		{
			get
			{
				return _iLucky;
			}
			set
			{
				_iLucky = value;
			}
		}

		public Dictionary<int, int> mAward { get; set; }

		public Dictionary<int, int> mTotalAward { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iCode, 0);
			// sMsg starts as "", so writing it with require: true on a new object sends an empty
			// string rather than null.
			_os.Write(sMsg, 1, require: true);
			_os.Write(iRound, 2);
			_os.Write(iRoundMax, 3);
			_os.Write(iLucky, 4);
			_os.Write(mAward, 5);
			_os.Write(mTotalAward, 6);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, require: false);
			sMsg = _is.Read(sMsg, 1, require: false);
			iRound = _is.Read(iRound, 2, require: false);
			iRoundMax = _is.Read(iRoundMax, 3, require: false);
			iLucky = _is.Read(iLucky, 4, require: false);
			// The maps have no initializer, so on a new object they stay null when their tags are
			// absent; the read result is cast to the concrete dictionary type.
			mAward = (Dictionary<int, int>)_is.Read(mAward, 5, require: false);
			mTotalAward = (Dictionary<int, int>)_is.Read(mTotalAward, 6, require: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(iCode, "iCode");
			jceDisplayer.Display(sMsg, "sMsg");
			jceDisplayer.Display(iRound, "iRound");
			jceDisplayer.Display(iRoundMax, "iRoundMax");
			jceDisplayer.Display(iLucky, "iLucky");
			jceDisplayer.Display(mAward, "mAward");
			jceDisplayer.Display(mTotalAward, "mTotalAward");
		}
	}
    /// <summary>
    /// Holds six fields at tags 0 to 5. For example, iRoundLoopStart is tag 4 here but tag 5 in
    /// AwardADTaskReq, so decoding one type's bytes as the other puts values into the wrong fields.
    /// </summary>
    public sealed class GetADTaskReq : JceStruct
    {
        public UserId tId { get; set; }

        private int _iBusiness;

        public int iBusiness
        {
            get
            {
                return _iBusiness;
            }
            set
            {
                _iBusiness = value;
            }
        }

        private string _sTaskId = "";


        public string sTaskId
        {
            get
            {
                return _sTaskId;
            }
            set
            {
                _sTaskId = value;
            }
        }

        private int _iOpType;


        public int iOpType
        {
            get
            {
                return _iOpType;
            }
            set
            {
                _iOpType = value;
            }
        }

        private int _iRoundLoopStart;


        public int iRoundLoopStart
        {
            get
            {
                return _iRoundLoopStart;
            }
            set
            {
                _iRoundLoopStart = value;
            }
        }

        private string _sAppId = "";

        public string sAppId
        {
            get
            {
                return _sAppId;
            }
            set
            {
                _sAppId = value;
            }
        }

      

        /// <summary>
        /// sTaskId and sAppId start as "", so both are written as strings even when the caller
        /// never sets them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iBusiness, 1);
            _os.Write(sTaskId, 2, require: true);
            _os.Write(iOpType, 3);
            _os.Write(iRoundLoopStart, 4);
            _os.Write(sAppId, 5, require: true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads the same six tags that WriteTo emits, with the nested UserId cast back as in
            // AwardADTaskReq.
            tId = (UserId)_is.Read(tId, 0, require: false);
            iBusiness = _is.Read(iBusiness, 1, require: false);
            sTaskId = _is.Read(sTaskId, 2, require: false);
            iOpType = _is.Read(iOpType, 3, require: false);
            iRoundLoopStart = _is.Read(iRoundLoopStart, 4, require: false);
            sAppId = _is.Read(sAppId, 5, require: false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(tId, "tId");
            jceDisplayer.Display(iBusiness, "iBusiness");
            jceDisplayer.Display(sTaskId, "sTaskId");
            jceDisplayer.Display(iOpType, "iOpType");
            jceDisplayer.Display(iRoundLoopStart, "iRoundLoopStart");
            jceDisplayer.Display(sAppId, "sAppId");
        }
    }


    /// <summary>
    /// Has no code or message fields. It starts with the three round counters at tags 0 to 2, then
    /// two strings at 3 and 4, then three maps at 5 to 7. The counters share names with
    /// AwardADTaskRsp but sit at different tags.
    /// </summary>
    public sealed class GetADTaskRsp : JceStruct
    {
        private int _iRound;

        public int iRound
        {
            get
            {
                return _iRound;
            }
            set
            {
                _iRound = value;
            }
        }

        private int _iRoundMax;

        public int iRoundMax
        {
            get
            {
                return _iRoundMax;
            }
            set
            {
                _iRoundMax = value;
            }
        }

        private int _iLucky;

        public int iLucky
        {
            get
            {
                return _iLucky;
            }
            set
            {
                _iLucky = value;
            }
        }

        private string _sAwardDesc = "";


        public string sAwardDesc
        {
            get
            {
                return _sAwardDesc;
            }
            set
            {
                _sAwardDesc = value;
            }
        }

        private string _sAwardMark = "";


        public string sAwardMark
        {
            get
            {
                return _sAwardMark;
            }
            set
            {
                _sAwardMark = value;
            }
        }

        public Dictionary<int, int> mAward { get; set; }

        public Dictionary<int, int> mTotalAward { get; set; }

        /// <summary>
        /// A string-to-string map at tag 7 with no counterpart in AwardADTaskRsp; it stays null
        /// unless set or read.
        /// </summary>
        public Dictionary<string, string> mExArgs { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRound, 0);
            _os.Write(iRoundMax, 1);
            _os.Write(iLucky, 2);
            _os.Write(sAwardDesc, 3, require: true);
            _os.Write(sAwardMark, 4, require: true);
            _os.Write(mAward, 5);
            _os.Write(mTotalAward, 6);
            _os.Write(mExArgs, 7);
        }

        /// <summary>
        /// Field order and tags match WriteTo one for one; the three maps are read last and cast to
        /// their dictionary types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iRound = _is.Read(iRound, 0, require: false);
            iRoundMax = _is.Read(iRoundMax, 1, require: false);
            iLucky = _is.Read(iLucky, 2, require: false);
            sAwardDesc = _is.Read(sAwardDesc, 3, require: false);
            sAwardMark = _is.Read(sAwardMark, 4, require: false);
            mAward = (Dictionary<int, int>)_is.Read(mAward, 5, require: false);
            mTotalAward = (Dictionary<int, int>)_is.Read(mTotalAward, 6, require: false);
            mExArgs = (Dictionary<string, string>)_is.Read(mExArgs, 7, require: false);
        }

        /// <summary>
        /// Lists the fields in the same order as their tags, ending with mExArgs.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(iRound, "iRound");
            jceDisplayer.Display(iRoundMax, "iRoundMax");
            jceDisplayer.Display(iLucky, "iLucky");
            jceDisplayer.Display(sAwardDesc, "sAwardDesc");
            jceDisplayer.Display(sAwardMark, "sAwardMark");
            jceDisplayer.Display(mAward, "mAward");
            jceDisplayer.Display(mTotalAward, "mTotalAward");
            jceDisplayer.Display(mExArgs, "mExArgs");
        }
    }
}
