/*
 * Wraps the reply to a reservation request as one GameCeterResponse under tag 0. WriteTo encodes
 * it, ReadFrom decodes it and keeps the current value when tag 0 is absent, and Display prints it
 * by name.
 */
#nullable enable

using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class GameReserveResp : JceStruct
    {
        public GameCeterResponse response { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.response, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (GameCeterResponse)_is.Read(this.response, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {

            var jd = new JceDisplayer(_os, _level);

            jd.Display(this.response, "response");
        }
    }
}
