/*
 * Pairs an int type with an opaque byte list under tags 0 and 1. The bytes are not decoded here,
 * so any reading of them by type happens elsewhere.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxMixedTask : JceStruct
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
		/// Null by default and carried as raw bytes at tag 1.
		/// </summary>
		public List<byte> vData { get; set; } 
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.vData, 1);
		}

		/// <summary>
		/// Both tags are optional reads. The cast assumes tag 1 holds a list of bytes.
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
