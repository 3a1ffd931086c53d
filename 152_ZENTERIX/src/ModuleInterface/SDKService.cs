/*
 * Jce envelope pairing a uri and a request id with a raw byte payload. Although vData is declared
 * first, it is written and read at tag 2, after iUri at tag 0 and iReqId at tag 1. The tags, not
 * the declaration order, fix the layout.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	public sealed class SDKService : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Has no initializer, so vData stays null until it is assigned or read.
		/// </summary>
		public System.Collections.Generic.List<byte> vData{
			get;
			set;
		}

		private long _iUri = 0L;
		public long iUri{
			get{
				return _iUri;
			}
			set{
				_iUri = value;
			}
		}

		private int _iReqId = 0;
		public int iReqId{
			get{
				return _iReqId;
			}
			set{
				_iReqId = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iUri, 0);
			_os.Write(this.iReqId, 1);
			_os.Write(this.vData, 2);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iUri = _is.Read(this.iUri, 0, false);
			this.iReqId = _is.Read(this.iReqId, 1, false);
			this.vData = (System.Collections.Generic.List<byte>)_is.Read(this.vData, 2, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iUri, "iUri");
			_ds.Display(this.iReqId, "iReqId");
			_ds.Display(this.vData, "vData");
		}
	}
}
