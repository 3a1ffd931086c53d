/*
 * Holds one long id and one logo string as a Jce struct, under tags 0 and 1. FaithInfo carries a
 * list of these.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class FaithPresenter : JceStruct
	{
		long _lPid = 0;
		string _sLogo = "";
		public long lPid
		{
			get{return _lPid;}
			set{_lPid = value;}
		}
		public string sLogo
		{
			get{return _sLogo;}
			set{_sLogo = value;}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(_lPid, 0);
			// The logo string uses the three-argument string form of Write, the same as the other
			// string fields in these structs.
			_os.Write(_sLogo, 1, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			_lPid = _is.Read(_lPid, 0, false);
			_sLogo = _is.Read(_sLogo, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(_lPid, "lPid");
			_ds.Display(_sLogo, "sLogo");
		}
	}
}
