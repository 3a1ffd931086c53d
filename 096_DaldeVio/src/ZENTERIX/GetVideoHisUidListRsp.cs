/*
 * Pairs a UserId with a list of long uids under tags 0 and 1. This reply uses the same wire layout
 * as GetVideoHisUidListReq.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetVideoHisUidListRsp : JceStruct
	{
		public UserId tId { get; set; } 

		/// <summary>
		/// Null by default. Callers must assign it or read it from a stream before they use it.
		/// </summary>
		public List<long> vUid { get; set; } 

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.vUid, 1);
		}

		/// <summary>
		/// Reads both tags as optional, passing the current values in.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.vUid = (List<long>)_is.Read(this.vUid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.vUid, "vUid");
		}
	}
}
