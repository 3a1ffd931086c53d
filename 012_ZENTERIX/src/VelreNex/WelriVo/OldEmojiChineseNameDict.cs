/*
 * Serializes a string-to-string map, dictEmoji, as a JCE struct, reading and writing it under tag
 * 0.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
	internal class OldEmojiChineseNameDict : JceStruct
	{
		public Dictionary<string, string> dictEmoji { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			// The false flag marks tag 0 as not required, and the current dictEmoji is passed in
			// as the fallback value.
			this.dictEmoji = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.dictEmoji, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.dictEmoji, 0);
		}
	}
}
