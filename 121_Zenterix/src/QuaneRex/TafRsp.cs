/*
 * Response envelope with the same four fields and tags as TafReq: iReqId and iReqMode under tags 0
 * and 1, sFuncName under tag 2 and vData bytes under tag 3. Apart from the type name, the code of
 * the two classes is identical, and WriteTo, ReadFrom and Display all use tag order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// TafRsp
	/// </summary>
	public sealed class TafRsp : JceStruct
	{
		public TafRsp()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iReqId, 0);
			_os.Write(this.iReqMode, 1);
			_os.Write(this.sFuncName, 2, true);
			// vData is written as a byte list through the overload matching its declared type.
			_os.Write(this.vData, 3);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iReqId = _is.Read(this.iReqId, 0, false);
			this.iReqMode = _is.Read(this.iReqMode, 1, false);
			this.sFuncName = _is.Read(this.sFuncName, 2, false);
			// The read result is cast back to List<byte>, and its contents are passed through
			// uninterpreted.
			this.vData = (List<byte>)_is.Read(this.vData, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iReqId, "iReqId");
			_ds.Display(this.iReqMode, "iReqMode");
			_ds.Display(this.sFuncName, "sFuncName");
			_ds.Display<byte>(this.vData, "vData");
		}
		public int iReqId
		{
			get
			{
				return _iReqId;
			}
			set
			{
				_iReqId = value;
			}
		}
		public int iReqMode
		{
			get
			{
				return _iReqMode;
			}
			set
			{
				_iReqMode = value;
			}
		}
		public string sFuncName
		{
			get
			{
				return _sFuncName;
			}
			set
			{
				_sFuncName = value;
			}
		}
		public List<byte> vData
		{
			get;
			set;
		}
		/// <summary>
		/// iReqId and iReqMode default to 0 and sFuncName to empty. vData starts null because it
		/// has no initializer.
		/// </summary>
		private int _iReqId = 0;
		private int _iReqMode = 0;
		private string _sFuncName = "";
	}
}
