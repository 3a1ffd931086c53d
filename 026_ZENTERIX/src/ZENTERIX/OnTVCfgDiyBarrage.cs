/*
 * Wraps a single icon string, serialized under tag 0 and read back optionally, so a missing tag
 * keeps the current value.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class OnTVCfgDiyBarrage : JceStruct
	{
		private string _sIcon = "";
		public string sIcon
		{
			get { return _sIcon; }
			set { _sIcon = value; }
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sIcon, 0, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			sIcon = _is.Read(sIcon, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(sIcon, "sIcon");
		}
	}
}
