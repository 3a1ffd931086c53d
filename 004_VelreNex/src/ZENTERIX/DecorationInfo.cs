/*
 * Has the same layout as CommEnterBanner, two ints and a byte list under tags 0, 1 and 2, but here
 * tag 0 holds iAppId. DecorationInfoRsp carries four lists of these.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class DecorationInfo : JceStruct
	{
		int _iAppId = 0;
		int _iViewType = 0;
		/// <summary>
		/// The payload list is null until set or read, and it is passed to Write as it stands.
		/// </summary>
		System.Collections.Generic.List<byte> _vData = null;
		public int iAppId
		{
			get{return _iAppId;}
			set{_iAppId = value;}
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
			_os.Write(_iAppId, 0);
			_os.Write(_iViewType, 1);
			// The byte list is written without a cast, the same way CommEnterBanner writes its
			// payload.
			_os.Write(_vData, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			_iAppId = _is.Read(_iAppId, 0, false);
			_iViewType = _is.Read(_iViewType, 1, false);
			// Reads the payload as List<byte> under tag 2, keeping the current value if the tag is
			// missing.
			_vData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(_vData, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(_iAppId, "iAppId");
			_ds.Display(_iViewType, "iViewType");
			_ds.Display<byte>(_vData, "vData");
		}
	}
}
