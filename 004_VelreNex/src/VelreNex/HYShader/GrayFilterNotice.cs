/*
 * Carries one integer level through a Jce stream under tag 0. ReadFrom and WriteTo must keep using
 * the same tag, or the level written is not the one read back.
 */
using Wup.Jce;

namespace VelreNex.HYShader
{
    public class GrayFilterNotice : JceStruct
    {
        /// <summary> 
        /// 去色滤镜开启等级
        /// </summary> 
        public int GrayFilterLevel { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.GrayFilterLevel = _is.Read(this.GrayFilterLevel, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.GrayFilterLevel, 0);
        }

    }
}
