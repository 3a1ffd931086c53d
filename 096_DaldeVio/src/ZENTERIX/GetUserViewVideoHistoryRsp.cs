/*
 * Carries the reply for video-viewing history: a message, a list of UserViewVideoRecord entries, a
 * context string and an int flag. Unlike the live-history reply, sContext sits at tag 2 and
 * iHasMore at tag 3. Code that copies one struct's layout onto the other must keep this swap.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetUserViewVideoHistoryRsp : JceStruct
	{

		private string _sMessage = @"";
		public string sMessage
		{
			get { return _sMessage; }
			set
			{
				_sMessage = value;
			}
		}

		/// <summary>
		/// Starts as null and has no initializer, unlike the string fields, which start empty.
		/// </summary>
		public List<UserViewVideoRecord> vRecord { get; set; } 

		private string _sContext = @"";
		public string sContext
		{
			get { return _sContext; }
			set
			{
				_sContext = value;
			}
		}

		private int _iHasMore;
		public int iHasMore
		{
			get { return _iHasMore; }
			set
			{
				_iHasMore = value;
			}
		}

		/// <summary>
		/// The tag order here is 0 sMessage, 1 vRecord, 2 sContext, 3 iHasMore. ReadFrom uses the
		/// same order.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, true);
			_os.Write(this.vRecord, 1);
			_os.Write(this.sContext, 2, true);
			_os.Write(this.iHasMore, 3);
		}

		/// <summary>
		/// Each tag is read as optional, with the current value passed in. The cast on vRecord
		/// assumes Read returns that list type.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMessage = _is.Read(this.sMessage, 0, false);
			this.vRecord = (List<UserViewVideoRecord>)_is.Read(this.vRecord, 1, false);
			this.sContext = _is.Read(this.sContext, 2, false);
			this.iHasMore = _is.Read(this.iHasMore, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.vRecord, "vRecord");
			_ds.Display(this.sContext, "sContext");
			_ds.Display(this.iHasMore, "iHasMore");
		}
	}
}
