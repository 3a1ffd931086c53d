/*
 * Describes one award in a live box: an int type and count, a name and icon string, and an int
 * source type and source id. These six fields use tags 0 to 5 in declaration order, and the same
 * order is used to write, read and display them. LiveBoxInfo holds a list of these.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxAward : JceStruct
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
		/// An int that defaults to 0. No range is enforced, so a negative count passes through
		/// unchanged.
		/// </summary>
		private int _iCount;
		public int iCount
		{
			get { return _iCount; }
			set
			{
				_iCount = value;
			}
		}

		private string _sName = @"";
		public string sName
		{
			get { return _sName; }
			set
			{
				_sName = value;
			}
		}

		private string _sIcon = @"";
		public string sIcon
		{
			get { return _sIcon; }
			set
			{
				_sIcon = value;
			}
		}

		/// <summary>
		/// Sent at tag 4. Together with iSourceId at tag 5 it describes where the award came from,
		/// going by the field names.
		/// </summary>
		private int _iSourceType;
		public int iSourceType
		{
			get { return _iSourceType; }
			set
			{
				_iSourceType = value;
			}
		}

		private int _iSourceId;
		public int iSourceId
		{
			get { return _iSourceId; }
			set
			{
				_iSourceId = value;
			}
		}

		/// <summary>
		/// The two strings are written with the extra true argument that every string write in
		/// these structs uses. The int fields are not.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.iCount, 1);
			_os.Write(this.sName, 2, true);
			_os.Write(this.sIcon, 3, true);
			_os.Write(this.iSourceType, 4);
			_os.Write(this.iSourceId, 5);
		}

		/// <summary>
		/// Optional reads for all six tags, each with the current value passed in.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iType = _is.Read(this.iType, 0, false);
			this.iCount = _is.Read(this.iCount, 1, false);
			this.sName = _is.Read(this.sName, 2, false);
			this.sIcon = _is.Read(this.sIcon, 3, false);
			this.iSourceType = _is.Read(this.iSourceType, 4, false);
			this.iSourceId = _is.Read(this.iSourceId, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iType, "iType");
			_ds.Display(this.iCount, "iCount");
			_ds.Display(this.sName, "sName");
			_ds.Display(this.sIcon, "sIcon");
			_ds.Display(this.iSourceType, "iSourceType");
			_ds.Display(this.iSourceId, "iSourceId");
		}
	}
}
