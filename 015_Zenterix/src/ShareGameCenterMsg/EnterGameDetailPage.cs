/*
 * Carries a single URL at tag 0. It starts as an empty string, which a read keeps when the tag is
 * absent.
 */
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// 进入游戏详情页
    /// </summary>
    public class EnterGameDetailPage : JceStruct
    {
        public string Url { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.Url = _is.Read(this.Url,0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Url, 0, true);
        }
    }
}
