/*
 * Carries a string-to-string dictionary at Jce tag 0, encoded as a Jce map. The read passes in the
 * current dictionary and casts the result back to the same type.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class EmojiTagDict : JceStruct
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
