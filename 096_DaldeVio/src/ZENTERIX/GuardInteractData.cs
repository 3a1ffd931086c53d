/*
 * Holds guard interaction data: an int level, a button string and an int guard type, under tags 0
 * to 2. ReadFrom, WriteTo and Display all keep that order.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class GuardInteractData : JceStruct
	{

		/// <summary>
		/// Starts at -1 rather than 0, so a new instance writes -1 at tag 0 unless it is assigned.
		/// The current value is also what ReadFrom passes to Read for tag 0.
		/// </summary>
		private int _iLevel = -1;
		public int iLevel
		{
			get { return _iLevel; }
			set
			{
				_iLevel = value;
			}
		}

		private string _sButton = @"";
		public string sButton
		{
			get { return _sButton; }
			set
			{
				_sButton = value;
			}
		}

		/// <summary>
		/// Defaults to 0. Any meaning for particular values is not defined here.
		/// </summary>
		private int _iGuardType;
		public int iGuardType
		{
			get { return _iGuardType; }
			set
			{
				_iGuardType = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iLevel, 0);
			_os.Write(this.sButton, 1, true);
			_os.Write(this.iGuardType, 2);
		}

		/// <summary>
		/// Optional reads throughout. Each field's current value is passed to Read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iLevel = _is.Read(this.iLevel, 0, false);
			this.sButton = _is.Read(this.sButton, 1, false);
			this.iGuardType = _is.Read(this.iGuardType, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iLevel, "iLevel");
			_ds.Display(this.sButton, "sButton");
			_ds.Display(this.iGuardType, "iGuardType");
		}
	}
}
