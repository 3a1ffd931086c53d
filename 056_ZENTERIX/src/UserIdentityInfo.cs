/*
 * Holds two lists of DecorationInfo, vDecorationPrefix on tag 0 and vDecorationSuffix on tag 1,
 * written and read as Wup.Jce list fields and printed by Display.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class UserIdentityInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Both lists are auto-properties and start null. ReadFrom passes the current list as the
        /// fallback, so a missing tag leaves it null on a new object.
        /// </summary>
        public List<DecorationInfo> vDecorationPrefix { get; set; }
        public List<DecorationInfo> vDecorationSuffix { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vDecorationPrefix, 0);
            _os.Write(vDecorationSuffix, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vDecorationPrefix = (List<DecorationInfo>)_is.Read(vDecorationPrefix, 0, false);
            vDecorationSuffix = (List<DecorationInfo>)_is.Read(vDecorationSuffix, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(vDecorationPrefix, "vDecorationPrefix");
            _ds.Display(vDecorationSuffix, "vDecorationSuffix");
        }

    }

}
