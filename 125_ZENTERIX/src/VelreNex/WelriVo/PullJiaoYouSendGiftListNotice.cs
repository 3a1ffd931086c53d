/*
 * Carries a single integer, From, as Jce tag 0, with 0 as its starting value.
 */
using Wup.Jce;
namespace VelreNex.WelriVo
{
    public class PullJiaoYouSendGiftListNotice : JceStruct
    {
        public int From = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            // The read is optional, so a missing tag 0 leaves From at its current value.
            this.From = _is.Read(this.From, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.From, 0);
        }

        public PullJiaoYouSendGiftListNotice() { }
    }
}
