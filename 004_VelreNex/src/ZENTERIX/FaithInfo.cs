/*
 * Pairs a name string with a list of FaithPresenter entries as a Jce struct, under tags 0 and 1,
 * with a named dump in Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class FaithInfo : JceStruct
	{
		string _sFaithName = "";
		/// <summary>
		/// Null until set or read; nothing in this class allocates the list.
		/// </summary>
		System.Collections.Generic.List<FaithPresenter> _vPresenter = null;
		public string sFaithName
		{
			get{return _sFaithName;}
			set{_sFaithName = value;}
		}
		public System.Collections.Generic.List<FaithPresenter> vPresenter
		{
			get{return _vPresenter;}
			set{_vPresenter = value;}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// The name string is written with the extra true argument, and the presenter list goes
			// through the object overload.
			_os.Write(_sFaithName, 0, true);
			_os.Write((object)_vPresenter, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			_sFaithName = _is.Read(_sFaithName, 0, false);
			// Reads the presenter list as List<FaithPresenter> under tag 1, keeping the current
			// value if the tag is absent.
			_vPresenter = (System.Collections.Generic.List<FaithPresenter>)_is.Read<System.Collections.Generic.List<FaithPresenter>>(_vPresenter, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(_sFaithName, "sFaithName");
			_ds.Display<FaithPresenter>(_vPresenter, "vPresenter");
		}
	}
}
