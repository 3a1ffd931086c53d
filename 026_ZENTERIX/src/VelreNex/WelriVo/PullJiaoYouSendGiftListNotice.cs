/*
 * Holds one integer, From, written and read under JCE tag 0, and reading treats it as optional.
 */
namespace VelreNex.WelriVo
{
    /// <summary>
    /// 提前拉列表通知
    /// </summary>
    public class PullJiaoYouSendGiftListNotice : Wup.Jce.JceStruct
    {
        public int From;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.From = _is.Read(From, 0, false);
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.From, 0);
        }
    }
}
