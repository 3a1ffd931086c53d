/*
 * Describes one playable rendition of a video for the Jce encoding. It carries size, dimensions,
 * URLs, format and duration as strings, a line number and bitrate as ints, a string map and a list
 * of VideoStreamInfo entries, under tags 0 to 15. WriteTo and ReadFrom walk the same tags in the
 * same order, and Display prints the fields by name, so a field change must be made in all three
 * methods. VideoData holds a list of these at its tag 20.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class VideoDefinitionInfo : JceStruct
	{
		/// <summary>
		/// Tag 0. Size, width and height are strings rather than numbers, so no parsing or range
		/// check happens in this class.
		/// </summary>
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

		public string sDefinition
		{
			get
			{
				return this._sDefinition;
			}
			set
			{
				this._sDefinition = value;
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

		public string sDefName
		{
			get
			{
				return this._sDefName;
			}
			set
			{
				this._sDefName = value;
			}
		}

		public string sDuration
		{
			get
			{
				return this._sDuration;
			}
			set
			{
				this._sDuration = value;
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
        /// <summary>
        /// Tag 11. One of only two int fields in this type; both start at 0.
        /// </summary>
        public int iLine
        {
            get
            {
                return this._iLine;
            }
            set
            {
                this._iLine = value;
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

		/// <summary>
		/// Tag 13. Free-form string-to-string map with no initializer, so it is null on a new
		/// instance.
		/// </summary>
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
		/// Tag 14. Nested VideoStreamInfo entries, each encoded with its own tags 0 to 10. That
		/// type shares several field names with this one but numbers them differently.
		/// </summary>
		public List<VideoStreamInfo> streams
		{
			get
			{
				return this._streams;
			}
			set
			{
				this._streams = value;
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

		/// <summary>
		/// Writes tags 0 to 15 in ascending order. extParam is cast to IDictionary and streams to
		/// object to select those Write overloads. codec, at tag 15, follows the list.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write(this.sSize, 0, true);
            _os.Write(this.sWidth, 1, true);
            _os.Write(this.sHeight, 2, true);
            _os.Write(this.sDefinition, 3, true);
            _os.Write(this.sUrl, 4, true);
            _os.Write(this.sM3u8, 5, true);
            _os.Write(this.sDefName, 6, true);
            _os.Write(this.sDuration, 7, true);
            _os.Write(this.sFormat, 8, true);
            _os.Write(this.sTs1Url, 9, true);
            _os.Write(this.sTs1Offset, 10, true);
            _os.Write(this.iLine, 11);
            _os.Write(this.iBitrate, 12);
            _os.Write((System.Collections.IDictionary)this.extParam, 13);
            _os.Write((object)this.streams, 14);
            _os.Write(this.codec, 15, true);
		}

		/// <summary>
		/// Every field is optional. A tag absent from the input leaves the field at its current
		/// value, so on a fresh instance a partial record keeps "" for missing strings, 0 for the
		/// ints and null for the map and list.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sSize = _is.Read(this.sSize, 0, false);
			this.sWidth = _is.Read(this.sWidth, 1, false);
			this.sHeight = _is.Read(this.sHeight, 2, false);
			this.sDefinition = _is.Read(this.sDefinition, 3, false);
			this.sUrl = _is.Read(this.sUrl, 4, false);
			this.sM3u8 = _is.Read(this.sM3u8, 5, false);
			this.sDefName = _is.Read(this.sDefName, 6, false);
			this.sDuration = _is.Read(this.sDuration, 7, false);
			this.sFormat = _is.Read(this.sFormat, 8, false);
			this.sTs1Url = _is.Read(this.sTs1Url, 9, false);
			this.sTs1Offset = _is.Read(this.sTs1Offset, 10, false);
			this.iLine = _is.Read(this.iLine, 11, false);
			this.iBitrate = _is.Read(this.iBitrate, 12, false);
			this.extParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.extParam, 13, false);
			this.streams = (List<VideoStreamInfo>)_is.Read<List<VideoStreamInfo>>(this.streams, 14, false);
			this.codec = _is.Read(this.codec, 15, false);
		}

		/// <summary>
		/// Appends each field to _os at level _level under its name, in tag order. The
		/// two-type-argument overload prints the map, and the generic one prints the stream list.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sSize, "sSize");
            jceDisplayer.Display(this.sWidth, "sWidth");
            jceDisplayer.Display(this.sHeight, "sHeight");
            jceDisplayer.Display(this.sDefinition, "sDefinition");
            jceDisplayer.Display(this.sUrl, "sUrl");
            jceDisplayer.Display(this.sM3u8, "sM3u8");
            jceDisplayer.Display(this.sDefName, "sDefName");
            jceDisplayer.Display(this.sDuration, "sDuration");
            jceDisplayer.Display(this.sFormat, "sFormat");
            jceDisplayer.Display(this.sTs1Url, "sTs1Url");
            jceDisplayer.Display(this.sTs1Offset, "sTs1Offset");
            jceDisplayer.Display(this.iLine, "iLine");
            jceDisplayer.Display(this.iBitrate, "iBitrate");
            jceDisplayer.Display<string, string>(this.extParam, "extParam");
            jceDisplayer.Display<VideoStreamInfo>(this.streams, "streams");
            jceDisplayer.Display(this.codec, "codec");
        }

		/// <summary>
		/// String fields start as "" so that reads with missing tags and writes of untouched
		/// instances deal with empty strings rather than null.
		/// </summary>
		private string _sSize = "";

		private string _sWidth = "";

		private string _sHeight = "";

		private string _sDefinition = "";

		private string _sUrl = "";

		private string _sM3u8 = "";

		private string _sDefName = "";

		private string _sDuration = "";

		private string _sFormat = "";

		private string _sTs1Url = "";

		private string _sTs1Offset = "";
        private int _iLine;
        private int _iBitrate;

		private string _codec = "";

		/// <summary>
		/// The map and the list have no initializer and remain null until assigned or read.
		/// </summary>
		private Dictionary<string, string> _extParam;

		private List<VideoStreamInfo> _streams;
    }
}
