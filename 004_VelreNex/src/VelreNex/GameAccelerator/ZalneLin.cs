/*
 * Carries a single URL string at JCE tag 0. The string starts as "", so a message without that tag
 * decodes to an empty string rather than null.
 */
using Wup.Jce;

namespace VelreNex.GameAccelerator
{
    /// <summary>
    /// 提供蒲公英游戏加速 语音导航跳转地址结构体
    /// ZENTERIX_CMD_GACT_JUMP_URL_TOAPP
    /// </summary>
    public class ZalneLin : JceStruct
    {
        /// <summary>
        /// 跳转地址
        /// </summary>
        public string Url { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {

            Url = _is.Read(Url, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Url, 0, true);
        }
    }
}
