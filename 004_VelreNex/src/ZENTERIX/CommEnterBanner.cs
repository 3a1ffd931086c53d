/*
 * Pairs two int fields with a raw byte list as a Jce struct, under tags 0, 1 and 2. The byte
 * payload is carried as is, with no decoding in this class.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class CommEnterBanner : JceStruct
	{
		int _iBannerUri = 0;
		int _iViewType = 0;
		/// <summary>
		/// Starts as null, so WriteTo is handed null for tag 2 unless a caller or ReadFrom fills it
		/// first.
		/// </summary>
		System.Collections.Generic.List<byte> _vData = null;
		public int iBannerUri
		{
			get{return _iBannerUri;}
			set{_iBannerUri = value;}
		}
		public int iViewType
		{
			get{return _iViewType;}
			set{_iViewType = value;}
		}
		public System.Collections.Generic.List<byte> vData
		{
			get{return _vData;}
			set{_vData = value;}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(_iBannerUri, 0);
			_os.Write(_iViewType, 1);
			// Unlike the struct lists elsewhere, this List<byte> goes to Write with no cast, so
			// overload resolution picks from its static type.
			_os.Write(_vData, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			_iBannerUri = _is.Read(_iBannerUri, 0, false);
			_iViewType = _is.Read(_iViewType, 1, false);
			// The byte list is read through the generic Read with List<byte> as the type and cast
			// back, keeping the current value when tag 2 is absent.
			_vData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(_vData, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(_iBannerUri, "iBannerUri");
			_ds.Display(_iViewType, "iViewType");
			_ds.Display<byte>(_vData, "vData");
		}
	}
}
