/*
 * Holds a string-to-string map and serializes it as a JCE struct, reading and writing the map
 * under tag 0.
 */
#nullable disable
using Wup.Jce;

#nullable disable

namespace VelreNex.WelriVo
{
    internal class OldEmojiChineseNameDict : JceStruct
    {
        public System.Collections.Generic.Dictionary<string, string> dictEmoji
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current map is passed in as the read template, and false marks tag 0 as not
            // required.
            this.dictEmoji = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>((System.Collections.Generic.Dictionary<string, string>)(object)this.dictEmoji, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Writes under tag 0, which must match ReadFrom's tag for data to round-trip.
            _os.Write((System.Collections.IDictionary)(System.Collections.Generic.Dictionary<string, string>)(object)this.dictEmoji, 0);
        }
    }
}
