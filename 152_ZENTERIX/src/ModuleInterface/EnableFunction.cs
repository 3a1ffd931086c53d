/*
 * Jce record wrapping a single enable flag at tag 0, read as optional. The flag starts true, so a
 * new instance written without setting it serializes as enabled.
 */
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	public sealed class EnableFunction : Wup.Jce.JceStruct
	{
		/// <summary>
		/// 启用禁用切换标志,true/1: 启用,false/0: 禁用
		/// </summary>
		private bool _bEnale = true;
		public bool bEnale{
			get{
				return _bEnale;
			}
			set{
				_bEnale = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.bEnale, 0);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.bEnale = _is.Read(this.bEnale, 0, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.bEnale, "bEnale");
		}
	}
}
