/*
 * Holds a string-to-string dictionary that is written to and read from a Jce stream under tag 0,
 * with the read passing false as the required flag.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 老版本的emoji表情
    /// </summary>
    class OldEmojiChineseNameDict : JceStruct
    {
        public Dictionary<string, string> dictEmoji { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            dictEmoji = (Dictionary<string, string>)_is.Read(dictEmoji, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(dictEmoji, 0);
        }
    }
}
