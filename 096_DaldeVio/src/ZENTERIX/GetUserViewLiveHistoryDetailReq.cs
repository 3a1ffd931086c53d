/*
 * Carries a request for a user's live-viewing history detail: a UserId, a numeric uid and a
 * context string. WriteTo and ReadFrom both use tags 0 to 2 in the same field order. Display
 * prints the same fields by name for debugging text.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetUserViewLiveHistoryDetailReq : JceStruct
	{
		public UserId tId { get; set; } 

		/// <summary>
		/// Defaults to 0 when neither assigned nor present in the stream.
		/// </summary>
		private long _lUid;
		public long lUid
		{
			get { return _lUid; }
			set
			{
				_lUid = value;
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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lUid, 1);
			_os.Write(this.sContext, 2, true);
		}

		/// <summary>
		/// Each field is read as optional, and its current value is passed to Read, so that value
		/// is where any fallback comes from.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.sContext = _is.Read(this.sContext, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sContext, "sContext");
		}
	}
}
