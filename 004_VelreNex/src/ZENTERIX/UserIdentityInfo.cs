/*
 * Holds two lists of DecorationInfo under Jce tags 0 and 1 and moves them between the object and
 * the stream in WriteTo and ReadFrom, with Display listing both by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserIdentityInfo : JceStruct
    {
        /// <summary>
        /// Neither list is initialized here, so both are null on a new instance until they are set
        /// or read.
        /// </summary>
        public List<DecorationInfo> vDecorationPrefix { get; set; }

        public List<DecorationInfo> vDecorationSuffix { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The object casts route both lists to the Write overload that takes object.
            _os.Write((object) vDecorationPrefix, 0);
            _os.Write((object) vDecorationSuffix, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vDecorationPrefix = (List<DecorationInfo>) _is.Read(vDecorationPrefix, 0, false);
            vDecorationSuffix = (List<DecorationInfo>) _is.Read(vDecorationSuffix, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(vDecorationPrefix, "vDecorationPrefix");
            _ds.Display(vDecorationSuffix, "vDecorationSuffix");
        }
    }
}
