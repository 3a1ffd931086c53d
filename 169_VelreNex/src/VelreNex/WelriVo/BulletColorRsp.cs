/*
 * Returns one color value as an integer at Jce tag 0, read and written with the same tag; an
 * absent tag on read leaves 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class BulletColorRsp : JceStruct
    {
        /// <summary>
        /// 获取到的发送颜色
        /// </summary>
        public int iColor { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iColor = _is.Read(iColor, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iColor, 0);
        }
    }
}
