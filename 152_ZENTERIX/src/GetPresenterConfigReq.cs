/*
 * Request record pairing a user id at tag 0 with a string-to-string parameter map at tag 1 for Jce
 * serialization. ReadFrom uses the same tags as WriteTo, treats both fields as optional, and casts
 * the map back from the untyped read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetPresenterConfigReq : Wup.Jce.JceStruct
	{
		public ZENTERIX.UserId tId{
			get;
			set;
		}

		public System.Collections.Generic.Dictionary<string, string> mpParams{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.mpParams, 1);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = _is.Read(this.tId, 0, false);
			this.mpParams = (System.Collections.Generic.Dictionary<string, string>)_is.Read(this.mpParams, 1, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.mpParams, "mpParams");
		}
	}
}
