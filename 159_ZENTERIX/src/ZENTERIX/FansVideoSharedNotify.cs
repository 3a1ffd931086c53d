/*
 * Delivers a list of LiveShareInfo structs under tag 0 as a Jce struct. The list property has no
 * initializer and stays null until it is set or read.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class FansVideoSharedNotify : JceStruct
	{
		public List<LiveShareInfo> vInfos
		{
			get;
			set;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// The object cast selects the general Write overload for the list.
			_os.Write((object)this.vInfos, 0);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.vInfos = (List<LiveShareInfo>)_is.Read<List<LiveShareInfo>>(this.vInfos, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.vInfos, "vInfos");
		}
	}
}
