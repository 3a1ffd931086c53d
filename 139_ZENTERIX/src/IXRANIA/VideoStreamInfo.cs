using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	/// <summary>
	/// One stream of a quality variant, nested in VideoDefinitionInfo.streams. Its tags 0 to 10 are
	/// numbered on their own, so the same field name can carry a different tag here than in
	/// VideoDefinitionInfo. For example, sFormat is tag 3 here and tag 8 there, and codec is tag 9
	/// here and tag 15 there.
	/// </summary>
	public sealed class VideoStreamInfo : JceStruct
	{
		public string sSize
		{
			get
			{
				return this._sSize;
			}
			set
			{
				this._sSize = value;
			}
		}

		public string sWidth
		{
			get
			{
				return this._sWidth;
			}
			set
			{
				this._sWidth = value;
			}
		}

		public string sHeight
		{
			get
			{
				return this._sHeight;
			}
			set
			{
				this._sHeight = value;
			}
		}

		public string sFormat
		{
			get
			{
				return this._sFormat;
			}
			set
			{
				this._sFormat = value;
			}
		}

		public string sUrl
		{
			get
			{
				return this._sUrl;
			}
			set
			{
				this._sUrl = value;
			}
		}

		public string sM3u8
		{
			get
			{
				return this._sM3u8;
			}
			set
			{
				this._sM3u8 = value;
			}
		}

		public string sTs1Url
		{
			get
			{
				return this._sTs1Url;
			}
			set
			{
				this._sTs1Url = value;
			}
		}

		public string sTs1Offset
		{
			get
			{
				return this._sTs1Offset;
			}
			set
			{
				this._sTs1Offset = value;
			}
		}
        public int iBitrate
        {
            get
            {
                return this._iBitrate;
            }
            set
            {
                this._iBitrate = value;
            }
        }
        public string codec
        {
            get
            {
                return this._codec;
            }
            set
            {
                this._codec = value;
            }
        }

		public Dictionary<string, string> extParam
		{
			get
			{
				return this._extParam;
			}
			set
			{
				this._extParam = value;
			}
		}

		/// <summary>
		/// Tag order here is sSize, sWidth, sHeight, sFormat, sUrl, sM3u8, sTs1Url, sTs1Offset,
		/// iBitrate, codec, extParam. ReadFrom must use the same numbers.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write(this.sSize, 0, true);
            _os.Write(this.sWidth, 1, true);
            _os.Write(this.sHeight, 2, true);
            _os.Write(this.sFormat, 3, true);
            _os.Write(this.sUrl, 4, true);
            _os.Write(this.sM3u8, 5, true);
            _os.Write(this.sTs1Url, 6, true);
            _os.Write(this.sTs1Offset, 7, true);
            _os.Write(this.iBitrate, 8);
            _os.Write(this.codec, 9, true);
            // Cast to IDictionary so the map overload is chosen. A null extParam is passed as it
            // is.
            _os.Write((System.Collections.IDictionary)this.extParam, 10);
        }

		/// <summary>
		/// Every tag is optional, and the current value is the fallback. extParam stays null when
		/// tag 10 is absent.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sSize = _is.Read(this.sSize, 0, false);
			this.sWidth = _is.Read(this.sWidth, 1, false);
			this.sHeight = _is.Read(this.sHeight, 2, false);
			this.sFormat = _is.Read(this.sFormat, 3, false);
			this.sUrl = _is.Read(this.sUrl, 4, false);
			this.sM3u8 = _is.Read(this.sM3u8, 5, false);
			this.sTs1Url = _is.Read(this.sTs1Url, 6, false);
			this.sTs1Offset = _is.Read(this.sTs1Offset, 7, false);
			this.iBitrate = _is.Read(this.iBitrate, 8, false);
			this.codec = _is.Read(this.codec, 9, false);
			this.extParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.extParam, 10, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sSize, "sSize");
            jceDisplayer.Display(this.sWidth, "sWidth");
            jceDisplayer.Display(this.sHeight, "sHeight");
            jceDisplayer.Display(this.sFormat, "sFormat");
            jceDisplayer.Display(this.sUrl, "sUrl");
            jceDisplayer.Display(this.sM3u8, "sM3u8");
            jceDisplayer.Display(this.sTs1Url, "sTs1Url");
            jceDisplayer.Display(this.sTs1Offset, "sTs1Offset");
            jceDisplayer.Display(this.iBitrate, "iBitrate");
            jceDisplayer.Display(this.codec, "codec");
            jceDisplayer.Display<string, string>(this.extParam, "extParam");
        }

		/// <summary>
		/// String fields start as "" and extParam starts as null, matching VideoDefinitionInfo.
		/// </summary>
		private string _sSize = "";

		private string _sWidth = "";

		private string _sHeight = "";

		private string _sFormat = "";

		private string _sUrl = "";

		private string _sM3u8 = "";

		private string _sTs1Url = "";

		private string _sTs1Offset = "";

		private int _iBitrate;

		private string _codec = "";

		private Dictionary<string, string> _extParam;
	}
}
