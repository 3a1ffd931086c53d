/*
 * Carries a ZENTERIX.UserId at tag 0 and an int count at tag 1; WriteTo and ReadFrom must keep
 * these tag numbers in step with each other and with whatever peer decodes the struct.
 */
namespace AD
{
	using System.Text;
	using Wup.Jce;

	public sealed class GetRecommandGameListReq : JceStruct
	{
		public ZENTERIX.UserId tId { get; set; }

		private int _iCount = 0;
		public int iCount
		{
			get { return _iCount; }
			set { _iCount = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(iCount, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
			iCount = _is.Read(iCount, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(iCount, "iCount");

		}
	}
}
