/*
 * Holds the viewing-limit details of a live room as eight JCE fields: a limit-type int, a long
 * remaining time, four strings, a live-type int and a string-to-string extension map. WriteTo
 * emits them in tag order 0 to 7, ReadFrom reads the same tags in the same order and Display
 * prints each under its property name. Adding a field means touching all three methods with one
 * new, unused tag.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Huya的限制观看信息
	/// </summary>
	public sealed class LiveViewLimitInfo : JceStruct
	{
		public int iLimitType
		{
			get
			{
				return this._iLimitType;
			}

			set
			{
				this._iLimitType = value;
			}
		}

		public long lRemainTime
		{
			get
			{
				return this._lRemainTime;
			}

			set
			{
				this._lRemainTime = value;
			}
		}

		public string sLimitMessage
		{
			get
			{
				return this._sLimitMessage;
			}

			set
			{
				this._sLimitMessage = value;
			}
		}

		public string sLimitTitle
		{
			get
			{
				return this._sLimitTitle;
			}

			set
			{
				this._sLimitTitle = value;
			}
		}

		public string sPayUrl
		{
			get
			{
				return this._sPayUrl;
			}

			set
			{
				this._sPayUrl = value;
			}
		}

		public string sFreeWatchTips
		{
			get
			{
				return this._sFreeWatchTips;
			}

			set
			{
				this._sFreeWatchTips = value;
			}
		}

		public int iLiveType
		{
			get
			{
				return this._iLiveType;
			}

			set
			{
				this._iLiveType = value;
			}
		}

		/// <summary>
		/// mpExtend is an auto-property with no initializer, so it is null until assigned or read.
		/// The four strings differ: their backing fields start as empty strings.
		/// </summary>
		public Dictionary<string, string> mpExtend
		{
			get;
			set;
		}

		/// <summary>
		/// 写到一个流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iLimitType, 0);
			_os.Write(this.lRemainTime, 1);
			// The strings sit at tags 2 to 5, between the two leading numbers and iLiveType at tag
			// 6. The layout is matched by tag, so renumbering breaks compatibility even if the
			// call order is kept.
			_os.Write(this.sLimitMessage, 2, false);
			_os.Write(this.sLimitTitle, 3, false);
			_os.Write(this.sPayUrl, 4, false);
			_os.Write(this.sFreeWatchTips, 5, false);
			_os.Write(this.iLiveType, 6);
			_os.Write(this.mpExtend, 7);
		}

		/// <summary>
		/// 从流中读
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iLimitType = _is.Read(this.iLimitType, 0, false);
			this.lRemainTime = _is.Read(this.lRemainTime, 1, false);
			this.sLimitMessage = _is.Read(this.sLimitMessage, 2, false);
			this.sLimitTitle = _is.Read(this.sLimitTitle, 3, false);
			this.sPayUrl = _is.Read(this.sPayUrl, 4, false);
			this.sFreeWatchTips = _is.Read(this.sFreeWatchTips, 5, false);
			this.iLiveType = _is.Read(this.iLiveType, 6, false);
			// Each read passes false for the required flag, so a stream lacking this tag is not
			// treated as an error for the struct.
			this.mpExtend = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mpExtend, 7, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display(this.iLimitType, "iLimitType");
			displayer.Display(this.lRemainTime, "lRemainTime");
			displayer.Display(this.sLimitMessage, "sLimitMessage");
			displayer.Display(this.sLimitTitle, "sLimitTitle");
			displayer.Display(this.sPayUrl, "sPayUrl");
			displayer.Display(this.sFreeWatchTips, "sFreeWatchTips");
			displayer.Display(this.iLiveType, "iLiveType");
			displayer.Display(this.mpExtend, "mpExtend");
		}

		private int _iLimitType;

		private long _lRemainTime;

		private int _iLiveType;

		/// <summary>
		/// Strings default to empty rather than null, so a fresh instance writes and displays empty
		/// text for any string it was never given.
		/// </summary>
		private string _sLimitMessage = "";

		private string _sLimitTitle = "";

		private string _sPayUrl = "";

		private string _sFreeWatchTips = "";
	}
}
