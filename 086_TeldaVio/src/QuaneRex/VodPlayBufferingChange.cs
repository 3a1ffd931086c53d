/*
 * Carries one integer, persent, default 0, serialised as JCE tag 0 by WriteTo and ReadFrom and
 * printed by name in Display; the code places no range on it.
 */
using Wup.Jce;

namespace QuaneRex
{
	public sealed class VodPlayBufferingChange : JceStruct
	{
		private int _persent;

		/// <summary>
		/// Property persent
		/// </summary>
		public int persent
		{
			get{ return _persent;}
			set{ _persent = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._persent, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this._persent = _is.Read(this._persent, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
            JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._persent, "persent");
		}
	}
} // QuaneRex
