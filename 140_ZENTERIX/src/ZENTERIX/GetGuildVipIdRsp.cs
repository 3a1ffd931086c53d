/*
 * Wraps a single GuildVipId under tag 0 for writing, reading and display.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetGuildVipIdRsp : JceStruct {

        /// <summary>
        /// Named tId like the requests' UserId field, but typed GuildVipId; it is null until set or
        /// read in.
        /// </summary>
        public GuildVipId tId {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
        }

        public override void ReadFrom(JceInputStream _is) {
            tId = (GuildVipId)_is.Read(tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
        }

    }

}
