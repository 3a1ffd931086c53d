/*
 * Jce struct carrying one long, lUid, under tag 0. It starts at 0, and ReadFrom keeps the current
 * value if the tag is absent.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// UserInfo
	/// </summary>
	public sealed class UserInfo : JceStruct
	{
		public UserInfo()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
		}
		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}
		/// <summary>
		/// The 0L default is also what WriteTo sends when lUid was never set.
		/// </summary>
		private long _lUid = 0L;
	}
}
