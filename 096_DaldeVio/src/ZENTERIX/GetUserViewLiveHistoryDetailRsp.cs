/*
 * Carries the reply for live-viewing history detail: a message, a list of UserViewLiveRecordDetail
 * entries, an int flag named iHasMore and a context string. WriteTo and ReadFrom share tags 0 to
 * 3. Changing a tag on only one side would make this struct misread fields sent by the other end.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetUserViewLiveHistoryDetailRsp : JceStruct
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
		/// Has no initializer, so it stays null until it is assigned or read from a stream.
		/// </summary>
		public List<UserViewLiveRecordDetail> vDetail { get; set; } 

		private int _iHasMore;
		public int iHasMore
		{
			get { return _iHasMore; }
			set
			{
				_iHasMore = value;
			}
		}

		private string _sContext = @"";
		public string sContext
		{
			get { return _sContext; }
			set
			{
				_sContext = value;
			}
		}

		/// <summary>
		/// The string fields start as empty strings, so by default only vDetail can be null here.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, true);
			_os.Write(this.vDetail, 1);
			_os.Write(this.iHasMore, 2);
			_os.Write(this.sContext, 3, true);
		}

		/// <summary>
		/// Every tag is read as optional, and the current value of each field is handed to Read.
		/// The cast on vDetail depends on Read returning that list type.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMessage = _is.Read(this.sMessage, 0, false);
			this.vDetail = (List<UserViewLiveRecordDetail>)_is.Read(this.vDetail, 1, false);
			this.iHasMore = _is.Read(this.iHasMore, 2, false);
			this.sContext = _is.Read(this.sContext, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.vDetail, "vDetail");
			_ds.Display(this.iHasMore, "iHasMore");
			_ds.Display(this.sContext, "sContext");
		}
	}
}
