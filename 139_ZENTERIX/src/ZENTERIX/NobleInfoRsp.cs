using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class NobleInfoRsp : JceStruct
    {
        /**
         * 贵族信息
         */
        public NobleInfo tInfo { get; set; }

        /// <summary>
        /// The whole response is the single NobleInfo at tag 0. tInfo is null until it is assigned
        /// or read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tInfo = (NobleInfo) _is.Read<NobleInfo>(this.tInfo, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<NobleInfo>(this.tInfo, "tInfo");
        }

        public NobleInfoRsp() {}
    }
}
