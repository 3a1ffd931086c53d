/*
 * Response record carrying a single string-to-string config map at Jce tag 0. ReadFrom treats the
 * tag as optional and casts the untyped result back to the dictionary type.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetPresenterConfigRsp : Wup.Jce.JceStruct
	{
		public System.Collections.Generic.Dictionary<string, string> mpConfig{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.mpConfig, 0);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.mpConfig = (System.Collections.Generic.Dictionary<string, string>)_is.Read(this.mpConfig, 0, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.mpConfig, "mpConfig");
		}
	}
}
