/*
 * Jce request that carries only the uid under tag 0, which is read as required.
 */
using Zenterix.CloudGame.CustomTaf;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.GameCancelApplyReq
    /// </summary>
    public class GameCancelApplyReq : JceStruct
    {
        public long lUid { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
    }
}
