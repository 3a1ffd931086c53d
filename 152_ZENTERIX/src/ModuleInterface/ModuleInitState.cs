/*
 * Jce record reporting a module's init state: an integer state at tag 0 that defaults to 0, and a
 * version string at tag 1 that defaults to empty. Both tags are read as optional, and WriteTo,
 * ReadFrom and Display keep the same field order.
 */
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	public sealed class ModuleInitState : Wup.Jce.JceStruct
	{
		private int _iState = 0;
		public int iState{
			get{
				return _iState;
			}
			set{
				_iState = value;
			}
		}

		private string _sVersion = "";
		public string sVersion{
			get{
				return _sVersion;
			}
			set{
				_sVersion = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iState, 0);
			_os.Write(this.sVersion, 1, false);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iState = _is.Read(this.iState, 0, false);
			this.sVersion = _is.Read(this.sVersion, 1, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iState, "iState");
			_ds.Display(this.sVersion, "sVersion");
		}
	}
}
