/*
 * Request with a UserId, a list of integer positions and a string-to-string map at tags 0, 1 and
 * 2, written and read in that order and printed by Display.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetGoldCoinTaskRedDotInfoReq : JceStruct
    {
        public UserId tId { get; set; }
        /// <summary>
        /// Both collections are auto-properties with no initializer, so they begin null until a
        /// caller or ReadFrom sets them.
        /// </summary>
        public List<int> vRedDotPos { get; set; }
        public Dictionary<string, string> mpExtra { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.vRedDotPos, 1);
            _os.Write(this.mpExtra, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.vRedDotPos = _is.Read<List<int>>(this.vRedDotPos, 1, false);
            this.mpExtra = _is.Read<Dictionary<string, string>>(this.mpExtra, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.vRedDotPos, "vRedDotPos");
            _jceDisplayer.Display(this.mpExtra, "mpExtra");
        }
    }
}
