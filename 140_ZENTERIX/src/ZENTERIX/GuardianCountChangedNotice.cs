/*
 * Wraps one integer, iCount, as a JCE struct under tag 0. An optional read keeps the current count
 * when the tag is absent, and Display prints it with its name.
 */
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardianCountChangedNotice : JceStruct
	{
		private int _iCount;

		public int iCount
		{
			get
			{
				return _iCount;
			}
			set
			{
				_iCount = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iCount, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iCount = _is.Read(iCount, 0, require: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(iCount, "iCount");
		}
	}
}
