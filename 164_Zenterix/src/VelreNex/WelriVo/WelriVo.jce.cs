/*
 * Two Jce message structs that read and write themselves by numeric field tag: one holds a
 * string-to-string map, the other pairs a long id with a subscribed flag.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    
    internal class OldEmojiChineseNameDict : JceStruct
    {
        public Dictionary<string, string> dictEmoji { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is read as optional, and the current dictEmoji value is passed in and the
            // result cast back to the dictionary type.
            dictEmoji = (Dictionary<string, string>) _is.Read(dictEmoji, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((IDictionary) dictEmoji, 0);
        }
    }
}

namespace VelreNex.WelriVo
{
    public class UpdateSubscribe : JceStruct
    {
        public long lPid { get; set; }

        public bool bSubscribed { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            // Tags 0 and 1 must match those used in WriteTo.
            bSubscribed = _is.Read(bSubscribed, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bSubscribed, 1);
        }
    }
}
