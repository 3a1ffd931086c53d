/*
 * Carries two lists in the Jce format. WriteTo puts vHotKeys at tag 0 and vHotKeyWithType at tag
 * 1, ReadFrom reads the same two tags back, and Display prints both through JceDisplayer.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SMGetFinalHotKeywordsRsp : JceStruct
{
	/// <summary>
	/// Neither list property has an initializer, so both are null on a new instance until they are
	/// set or read.
	/// </summary>
	public List<string> vHotKeys { get; set; }

	public List<AssociateWord> vHotKeyWithType { get; set; }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(vHotKeys, 0);
		_os.Write(vHotKeyWithType, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// The result of Read is cast back to List<string>, and a value of any other type would
		// make the cast throw.
		vHotKeys = (List<string>)_is.Read(vHotKeys, 0, required: false);
		vHotKeyWithType = (List<AssociateWord>)_is.Read(vHotKeyWithType, 1, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(vHotKeys, "vHotKeys");
		jceDisplayer.Display(vHotKeyWithType, "vHotKeyWithType");
	}
}
