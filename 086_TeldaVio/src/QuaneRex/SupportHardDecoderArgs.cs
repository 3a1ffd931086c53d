/*
 * Carries two flags, bSupportHardDecoder and bUseDecoderMethod, both true on construction. WriteTo
 * and ReadFrom move them through a JCE stream as tags 0 and 1, and Display prints them by name.
 */
using Wup.Jce;

namespace QuaneRex
{
	/// <summary>
	/// 是否 开启硬解
	/// </summary>
	public sealed class SupportHardDecoderArgs : JceStruct
	{
		private bool _bSupportHardDecoder = true;
		private bool _bUseDecoderMethod = true;

		/// <summary>
		/// Property bSupportHardDecoder
		/// </summary>
		public bool bSupportHardDecoder
		{
			get{ return _bSupportHardDecoder;}
			set{ _bSupportHardDecoder = value;}
		}

		/// <summary>
		/// Property bUseDecoderMethod
		/// </summary>
		public bool bUseDecoderMethod
		{
			get{ return _bUseDecoderMethod;}
			set{ _bUseDecoderMethod = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// These tag numbers must match ReadFrom and the other side of the stream, because
			// fields are matched by tag, not by position.
			_os.Write(this._bSupportHardDecoder, 0);
			_os.Write(this._bUseDecoderMethod, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this._bSupportHardDecoder = _is.Read(this._bSupportHardDecoder, 0, false);
			this._bUseDecoderMethod = _is.Read(this._bUseDecoderMethod, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._bSupportHardDecoder, "bSupportHardDecoder");
			_ds.Display(this._bUseDecoderMethod, "bUseDecoderMethod");
		}
	}
} // QuaneRex
