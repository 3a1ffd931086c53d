/*
 * Carries only a user id, which is written to and read from JCE tag 0 and printed by name in
 * Display.
 */
namespace ZENTERIX
{
    public sealed class MsgCenterSettingReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// tId has no initializer, so it is null until it is assigned or read from tag 0.
        /// </summary>
        public UserId tId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write((Wup.Jce.JceStruct)this.tId, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display<UserId>(this.tId, "tId");
        }

        public MsgCenterSettingReq()
        {
        }
    }
}
