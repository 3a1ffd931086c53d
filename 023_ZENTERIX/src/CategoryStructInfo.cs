/*
 * Defines a category record for JCE tag-based serialization: a name at tag 0 and an int-to-string
 * map at tag 1. WriteTo and ReadFrom must keep the same tag numbers, and Display prints both
 * fields under their names.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class CategoryStructInfo : JceStruct
	{
		public string sName
		{
			get
			{
				return this._sName;
			}
			set
			{
				this._sName = value;
			}
		}

		public Dictionary<int, string> mSecondClass { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sName, 0, true);
			_os.Write(this.mSecondClass, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sName = _is.Read(this.sName, 0, false);
			this.mSecondClass = (Dictionary<int, string>)_is.Read<Dictionary<int, string>>(this.mSecondClass, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sName, "sName");
			jceDisplayer.Display<int, string>(this.mSecondClass, "mSecondClass");
		}

		/// <summary>
		/// Starts empty rather than null.
		/// </summary>
		private string _sName = "";
	}
}
