/*
 * Jce struct with one int, iValue, under tag 0. It starts at 0, is written and read under that
 * tag, and Display prints it labelled iValue.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// VolumeNotice
	/// </summary>
	public sealed class VolumeNotice : JceStruct
	{
		public VolumeNotice()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iValue, 0);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iValue = _is.Read(this.iValue, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iValue, "iValue");
		}
		public int iValue
		{
			get
			{
				return _iValue;
			}
			set
			{
				_iValue = value;
			}
		}
		private int _iValue = 0;
	}
}
