/*
 * Jce message carrying a list of LiveShareInfo records at tag 0. The list property starts null,
 * and Display passes the list to JceDisplayer under the label vInfos.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX {
public sealed class LiveSharedNotify: JceStruct
{
	public List<LiveShareInfo> vInfos { get; set; }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(vInfos, 0);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		vInfos = (List<LiveShareInfo>)_is.Read<List<LiveShareInfo>>(vInfos, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<LiveShareInfo>(vInfos, "vInfos");
	}

}
}
