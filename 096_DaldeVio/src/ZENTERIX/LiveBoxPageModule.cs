/*
 * Pairs an int type with opaque bytes under tags 0 and 1. This is the same wire layout as
 * LiveBoxMixedTask, and the bytes are left undecoded.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxPageModule : JceStruct
	{
		private int _iType;
		public int iType
		{
			get { return _iType; }
			set
			{
				_iType = value;
			}
		}

		/// <summary>
		/// Null by default. It holds an uninterpreted payload.
		/// </summary>
		public List<byte> vData { get; set; } 
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.vData, 1);
		}

		/// <summary>
		/// Optional reads for both tags, each with the current value passed in.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iType = _is.Read(this.iType, 0, false);
			this.vData = (List<byte>)_is.Read(this.vData, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iType, "iType");
			_ds.Display(this.vData, "vData");
		}
	}
}
