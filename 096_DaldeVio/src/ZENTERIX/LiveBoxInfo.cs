/*
 * Describes one live box: six int fields, an action URL, a nested LiveBoxTemplate, a list of
 * LiveBoxAward, a string-to-string map and a raw byte list. WriteTo and ReadFrom map these eleven
 * fields to tags 0 to 10 in declaration order. Display walks the same order, which includes
 * printing the nested structs and collections. The template, award list, map and byte list start
 * as null, while the strings start empty.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxInfo : JceStruct
	{
		private int _iId;
		public int iId
		{
			get { return _iId; }
			set
			{
				_iId = value;
			}
		}

		private int _iResourceType;
		public int iResourceType
		{
			get { return _iResourceType; }
			set
			{
				_iResourceType = value;
			}
		}

		private int _iOptType;
		public int iOptType
		{
			get { return _iOptType; }
			set
			{
				_iOptType = value;
			}
		}

		private int _iBizType;
		public int iBizType
		{
			get { return _iBizType; }
			set
			{
				_iBizType = value;
			}
		}

		private int _iStatus;
		public int iStatus
		{
			get { return _iStatus; }
			set
			{
				_iStatus = value;
			}
		}

		/// <summary>
		/// An int sent at tag 5. The unit is not defined here.
		/// </summary>
		private int _iTimeWait;
		public int iTimeWait
		{
			get { return _iTimeWait; }
			set
			{
				_iTimeWait = value;
			}
		}

		private string _sActionUrl = @"";
		public string sActionUrl
		{
			get { return _sActionUrl; }
			set
			{
				_sActionUrl = value;
			}
		}

		/// <summary>
		/// Nested struct at tag 7. It stays null until assigned or read.
		/// </summary>
		public LiveBoxTemplate tTemplate { get; set; } 

		/// <summary>
		/// List of awards at tag 8, with null as the default.
		/// </summary>
		public List<LiveBoxAward> vAward { get; set; } 

		/// <summary>
		/// Extra key-value pairs at tag 9. No keys are interpreted here.
		/// </summary>
		public Dictionary<string, string> mpExtend { get; set; } 
		/// <summary>
		/// Opaque bytes at tag 10. This struct never parses them.
		/// </summary>
		public List<byte> vExtend { get; set; } 
		/// <summary>
		/// Writes ints at tags 0 to 5, the string at 6 and the nested or collection fields at 7 to
		/// 10. The order must match ReadFrom.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.iResourceType, 1);
			_os.Write(this.iOptType, 2);
			_os.Write(this.iBizType, 3);
			_os.Write(this.iStatus, 4);
			_os.Write(this.iTimeWait, 5);
			_os.Write(this.sActionUrl, 6, true);
			_os.Write(this.tTemplate, 7);
			_os.Write(this.vAward, 8);
			_os.Write(this.mpExtend, 9);
			_os.Write(this.vExtend, 10);
		}

		/// <summary>
		/// Every read is optional. The casts on tags 7 to 10 rely on Read returning the same types
		/// as the current values passed in.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.iResourceType = _is.Read(this.iResourceType, 1, false);
			this.iOptType = _is.Read(this.iOptType, 2, false);
			this.iBizType = _is.Read(this.iBizType, 3, false);
			this.iStatus = _is.Read(this.iStatus, 4, false);
			this.iTimeWait = _is.Read(this.iTimeWait, 5, false);
			this.sActionUrl = _is.Read(this.sActionUrl, 6, false);
			this.tTemplate = (LiveBoxTemplate)_is.Read(this.tTemplate, 7, false);
			this.vAward = (List<LiveBoxAward>)_is.Read(this.vAward, 8, false);
			this.mpExtend = (Dictionary<string, string>)_is.Read(this.mpExtend, 9, false);
			this.vExtend = (List<byte>)_is.Read(this.vExtend, 10, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iId, "iId");
			_ds.Display(this.iResourceType, "iResourceType");
			_ds.Display(this.iOptType, "iOptType");
			_ds.Display(this.iBizType, "iBizType");
			_ds.Display(this.iStatus, "iStatus");
			_ds.Display(this.iTimeWait, "iTimeWait");
			_ds.Display(this.sActionUrl, "sActionUrl");
			_ds.Display(this.tTemplate, "tTemplate");
			_ds.Display(this.vAward, "vAward");
			_ds.Display(this.mpExtend, "mpExtend");
			_ds.Display(this.vExtend, "vExtend");
		}
	}
}
