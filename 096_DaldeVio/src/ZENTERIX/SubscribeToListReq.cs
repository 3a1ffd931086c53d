/*
 * Carries a user id and a Subscriber as a Jce struct, writing them under tags 0 and 1 and reading
 * them back from the same tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class SubscribeToListReq : JceStruct
	{
		public SubscribeToListReq()
		{
		}

		public UserId tId { get; set;}

		public Subscriber tFrom { get; set;}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.tFrom, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Both reads pass required as false, so a tag missing from the input leaves the
			// current value in place.
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.tFrom = (Subscriber)_is.Read(this.tFrom, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.tFrom, "tFrom");
		}

	}

}
