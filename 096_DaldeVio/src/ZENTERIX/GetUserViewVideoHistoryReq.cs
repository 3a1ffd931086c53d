/*
 * Carries a request for a user's video-viewing history: a UserId, a numeric uid, an int named
 * iNeedInfo and a context string. The layout follows the live-history request, with iNeedInfo
 * added at tag 2, so sContext moves to tag 3.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetUserViewVideoHistoryReq : JceStruct
	{
		public UserId tId { get; set; } 

		private long _lUid;
		public long lUid
		{
			get { return _lUid; }
			set
			{
				_lUid = value;
			}
		}

		/// <summary>
		/// Plain int sent at tag 2 and 0 by default. The code gives no meaning to particular
		/// values.
		/// </summary>
		private int _iNeedInfo;
		public int iNeedInfo
		{
			get { return _iNeedInfo; }
			set
			{
				_iNeedInfo = value;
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
		/// The tag order here must match ReadFrom below: 0 tId, 1 lUid, 2 iNeedInfo, 3 sContext.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lUid, 1);
			_os.Write(this.iNeedInfo, 2);
			_os.Write(this.sContext, 3, true);
		}

		/// <summary>
		/// Missing tags are tolerated because each read is optional. The current field value is
		/// passed to Read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.iNeedInfo = _is.Read(this.iNeedInfo, 2, false);
			this.sContext = _is.Read(this.sContext, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.iNeedInfo, "iNeedInfo");
			_ds.Display(this.sContext, "sContext");
		}
	}
}
