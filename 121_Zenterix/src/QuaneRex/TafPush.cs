/*
 * Jce struct pairing a long iUri under tag 0 with a byte list vData under tag 1. vData has no
 * initializer and starts null.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// TafPush
	/// </summary>
	public sealed class TafPush : JceStruct
	{
		public TafPush()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iUri, 0);
			// vData is passed as a List<byte> without the object cast that the other list fields
			// get before writing.
			_os.Write(this.vData, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iUri = _is.Read(this.iUri, 0, false);
			// The read result is cast back to List<byte>, and the bytes are not interpreted here.
			this.vData = (List<byte>)_is.Read(this.vData, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iUri, "iUri");
			_ds.Display<byte>(this.vData, "vData");
		}
		public long iUri
		{
			get
			{
				return _iUri;
			}
			set
			{
				_iUri = value;
			}
		}
		public List<byte> vData
		{
			get;
			set;
		}
		private long _iUri = 0L;
	}
}
