/*
 * Round-trips one string-to-string dictionary through Jce streams under tag 0.
 */
#pragma warning disable 1591
using System.Collections.Generic;

namespace VelreNex.WelriVo
{
/// <summary>
/// 表情中文名称字典
/// </summary>
internal class OldEmojiChineseNameDict : Wup.Jce.JceStruct
{
public Dictionary<string, string> dictEmoji { get; set; } // emoji 的中文名字
public override void ReadFrom(Wup.Jce.JceInputStream _is)
{
	// Read returns an object, hence the cast; tag 0 must match WriteTo so the dictionary
	// round-trips.
	dictEmoji = (Dictionary<string, string>)_is.Read(dictEmoji, 0, false);
}

public override void WriteTo(Wup.Jce.JceOutputStream _os)
{
    _os.Write(dictEmoji, 0);
}
}
}
#pragma warning restore 1591
