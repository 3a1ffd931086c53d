/*
 * Packs a request of a UserId and two 64-bit channel numbers, lShortChannel and lChannelId, under
 * tags 0, 1 and 2. ReadFrom restores them by the same tags, and Display prints them for
 * diagnostics.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetProgramListReq : JceStruct
    {
        public ZENTERIX.UserId tUserId { get; set; }

        /// <summary>
        /// lShortChannel takes tag 1 and lChannelId takes tag 2. They are separate longs, and
        /// nothing here ties one to the other.
        /// </summary>
        private System.Int64 _lShortChannel;
        public System.Int64 lShortChannel
        {
            get
            {
                return _lShortChannel;
            }
            set
            {
                _lShortChannel = value;
            }
        }

        private System.Int64 _lChannelId;
        public System.Int64 lChannelId
        {
            get
            {
                return _lChannelId;
            }
            set
            {
                _lChannelId = value;
            }
        }

        /// <summary>
        /// Packs a request of a UserId and two 64-bit channel numbers under tags 0, 1 and 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lShortChannel, 1);
            _os.Write(lChannelId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The reads are optional, so an input missing either channel tag leaves that property
            // at its current value, which is 0 on a new object.
            tUserId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tUserId, 0, false);
            lShortChannel = (System.Int64) _is.Read(lShortChannel, 1, false);
            lChannelId = (System.Int64) _is.Read(lChannelId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tUserId, "tUserId");
            _ds.Display(lShortChannel, "lShortChannel");
            _ds.Display(lChannelId, "lChannelId");
        }
    }
}
