/*
 * Groups three long identifiers as a Jce struct, written and read under tags 0, 1 and 2 and
 * printed by name in Display; DecorationInfoRsp carries a list of these.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class ChannelPair : JceStruct
	{
		long _lTid = 0;
		long _lSid = 0;
		long _lPid = 0;
		public long lTid
		{
			get{return _lTid;}
			set{_lTid = value;}
		}
		public long lSid
		{
			get{return _lSid;}
			set{_lSid = value;}
		}
		public long lPid
		{
			get{return _lPid;}
			set{_lPid = value;}
		}
		/// <summary>
		/// Writes the three ids in tag order; a zero id is written like any other value.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(_lTid, 0);
			_os.Write(_lSid, 1);
			_os.Write(_lPid, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			_lTid = _is.Read(_lTid, 0, false);
			_lSid = _is.Read(_lSid, 1, false);
			_lPid = _is.Read(_lPid, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(_lTid, "lTid");
			_ds.Display(_lSid, "lSid");
			_ds.Display(_lPid, "lPid");
		}
	}
}
