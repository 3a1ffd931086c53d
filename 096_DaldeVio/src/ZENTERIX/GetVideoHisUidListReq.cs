/*
 * Pairs a UserId with a list of long uids under tags 0 and 1, in a request for video-history uid
 * lists.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetVideoHisUidListReq : JceStruct
	{
		public UserId tId { get; set; } 

		/// <summary>
		/// Null until it is assigned or read from a stream.
		/// </summary>
		public List<long> vUid { get; set; } 

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.vUid, 1);
		}

		/// <summary>
		/// Both tags are optional reads. The cast assumes tag 1 decodes as a list of long values.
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
