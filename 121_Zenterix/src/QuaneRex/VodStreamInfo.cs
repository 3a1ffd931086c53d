/*
 * One stream variant as a Jce struct holding sFormat, sUrl, sM3u8, sTs1Url and sTs1Offset as
 * strings, an int iBitrate, a codec string and an extParam map of strings, under tags 0 to 7.
 * StreamInfo uses it as the element type of vVodStreamInfo, so these tags are encoded inside each
 * element of that list. WriteTo, ReadFrom and Display walk the eight tags in the same order.
 */
using System.Text;
using System.Collections.Generic;
using System.Collections;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// VodStreamInfo
	/// </summary>
	public sealed class VodStreamInfo : JceStruct
	{
		public VodStreamInfo()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sFormat, 0, true);
			_os.Write(this.sUrl, 1, true);
			_os.Write(this.sM3u8, 2, true);
			_os.Write(this.sTs1Url, 3, true);
			// sTs1Offset is declared as a string, not a number, so it travels through the string
			// overload with the same third argument as the other strings.
			_os.Write(this.sTs1Offset, 4, true);
			_os.Write(this.iBitrate, 5);
			_os.Write(this.codec, 6, true);
			// extParam is cast to IDictionary for the map overload and read back as
			// Dictionary<string, string>. It has no initializer and stays null until set or read.
			_os.Write((IDictionary)this.extParam, 7);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Every read passes false as isRequire, so an element that omits a tag keeps that
			// field's current value.
			this.sFormat = _is.Read(this.sFormat, 0, false);
			this.sUrl = _is.Read(this.sUrl, 1, false);
			this.sM3u8 = _is.Read(this.sM3u8, 2, false);
			this.sTs1Url = _is.Read(this.sTs1Url, 3, false);
			this.sTs1Offset = _is.Read(this.sTs1Offset, 4, false);
			this.iBitrate = _is.Read(this.iBitrate, 5, false);
			this.codec = _is.Read(this.codec, 6, false);
			this.extParam = (Dictionary<string, string>)_is.Read(this.extParam, 7, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sFormat, "sFormat");
			_ds.Display(this.sUrl, "sUrl");
			_ds.Display(this.sM3u8, "sM3u8");
			_ds.Display(this.sTs1Url, "sTs1Url");
			_ds.Display(this.sTs1Offset, "sTs1Offset");
			_ds.Display(this.iBitrate, "iBitrate");
			_ds.Display(this.codec, "codec");
			_ds.Display<string, string>(this.extParam, "extParam");
		}
		public string sFormat
		{
			get
			{
				return _sFormat;
			}
			set
			{
				_sFormat = value;
			}
		}
		public string sUrl
		{
			get
			{
				return _sUrl;
			}
			set
			{
				_sUrl = value;
			}
		}
		public string sM3u8
		{
			get
			{
				return _sM3u8;
			}
			set
			{
				_sM3u8 = value;
			}
		}
		public string sTs1Url
		{
			get
			{
				return _sTs1Url;
			}
			set
			{
				_sTs1Url = value;
			}
		}
		public string sTs1Offset
		{
			get
			{
				return _sTs1Offset;
			}
			set
			{
				_sTs1Offset = value;
			}
		}
		public int iBitrate
		{
			get
			{
				return _iBitrate;
			}
			set
			{
				_iBitrate = value;
			}
		}
		public string codec
		{
			get
			{
				return _codec;
			}
			set
			{
				_codec = value;
			}
		}
		public Dictionary<string, string> extParam
		{
			get;
			set;
		}
		/// <summary>
		/// Strings default to empty and iBitrate to 0, and these values remain after ReadFrom
		/// whenever the matching tag is missing.
		/// </summary>
		private string _sFormat = "";
		private string _sUrl = "";
		private string _sM3u8 = "";
		private string _sTs1Url = "";
		private string _sTs1Offset = "";
		private int _iBitrate = 0;
		private string _codec = "";
	}
}
