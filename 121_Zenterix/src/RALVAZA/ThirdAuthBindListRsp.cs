/*
 * Response message that holds a common response header at tag 0 and a list of ThirdAuthBindInfo
 * entries at tag 1.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace RALVAZA {
public sealed class ThirdAuthBindListRsp : JceStruct
{
	public CommResponseHeader header
	{
		get;
		set;
	}

	public List<ThirdAuthBindInfo> thirdAuthBindInfoList
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
		// The cast to object makes the compiler pick the Write overload that takes object rather
		// than a typed one.
		_os.Write((object)thirdAuthBindInfoList, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		header = (CommResponseHeader)_is.Read<CommResponseHeader>(header, 0, true);
		// The list property has no initializer. It is passed as the default on read, so it stays
		// null when tag 1 is absent and nothing set it before.
		thirdAuthBindInfoList = (List<ThirdAuthBindInfo>)_is.Read<List<ThirdAuthBindInfo>>(thirdAuthBindInfoList, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
		_ds.Display(thirdAuthBindInfoList, "thirdAuthBindInfoList");
	}
}

}
