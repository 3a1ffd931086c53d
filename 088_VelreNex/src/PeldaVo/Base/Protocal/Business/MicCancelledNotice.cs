using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    /// <summary>
    /// The owner took a seat's mic away (bForced) or the user left it; tags guessed.
    /// </summary>
    public sealed class MicCancelledNotice : JceStruct
    {
        public bool bForced { get; set; }
        public MicUserInfo micUser { get; set; } = new MicUserInfo();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bForced, 0);
            _os.Write(micUser, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            bForced = _is.Read(bForced, 0, false);
            micUser = (MicUserInfo)_is.Read(micUser, 1, false);
        }
    }
}
