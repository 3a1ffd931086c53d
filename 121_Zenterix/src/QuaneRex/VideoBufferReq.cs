/*
 * Jce struct holding one int, iRet, under tag 0, which it writes, reads and displays under that
 * tag. It defaults to 0, and a missing tag leaves that value.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// VideoBufferReq
	/// </summary>
	public sealed class VideoBufferReq : JceStruct
	{
		public VideoBufferReq()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iRet, 0);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iRet = _is.Read(this.iRet, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iRet, "iRet");
		}
		public int iRet
		{
			get
			{
				return _iRet;
			}
			set
			{
				_iRet = value;
			}
		}
		private int _iRet = 0;
	}
}
