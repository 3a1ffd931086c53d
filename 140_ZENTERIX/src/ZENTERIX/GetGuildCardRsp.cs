/*
 * Wraps one GuildCard, tCard, which is written and read as tag 0 and shown by Display.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetGuildCardRsp : JceStruct {

        public GuildCard tCard {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tCard, 0);
        }

        public override void ReadFrom(JceInputStream _is) {
            // The cast narrows the read value to GuildCard; tCard stays null until it is assigned
            // or read in.
            tCard = (GuildCard)_is.Read(tCard, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tCard, "tCard");
        }

    }

}
