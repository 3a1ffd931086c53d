/*
 * Holds a list of SubscriberStat entries under tag 0. WriteTo, ReadFrom and Display all use that
 * single field, so the tag must match on both sides.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class SubscribeToUserListRsp : JceStruct
	{
		public SubscribeToUserListRsp()
		{
		}

		/// <summary>
		/// Has no initializer, so it stays null until set or read.
		/// </summary>
		public List<SubscriberStat> vSubscribers { get; set;}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vSubscribers, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vSubscribers = (List<SubscriberStat>)_is.Read(this.vSubscribers, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.vSubscribers, "vSubscribers");
		}

	}

}
