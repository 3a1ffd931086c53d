/*
 * Jce message that carries a uid and an int under tags 0 and 1.
 */
using System;
using Zenterix.CloudGame.CustomTaf;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    public class MemberStopGame : JceStruct
    {
        public long lUid { get; set; }
        public Int32 Dummy { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.Dummy, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, true);
            // Tag 1 is optional on read but is always written by WriteTo.
            this.Dummy = _is.Read(this.Dummy, 1, false);
        }
    }
}
