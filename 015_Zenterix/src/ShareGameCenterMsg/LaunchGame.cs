/*
 * Carries one URL at tag 0, starting empty. A read keeps the current URL when the tag is absent.
 */
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// 拉起游戏
    /// </summary>
    public class LaunchGame : JceStruct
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
