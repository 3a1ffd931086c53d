/*
 * Wraps one NobleBase record at Jce tag 0 as a notification payload; the three serialization
 * methods each touch only that field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /**
     * 用户信息SP下发贵族信息变化通知
     */
    public sealed class NobleNotice : JceStruct
    {
        /**
         * 用户贵族信息
         */
        public NobleBase tNobleInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tNobleInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The NobleBase read back is cast to that type and replaces whatever tNobleInfo held
            // before.
            this.tNobleInfo = (NobleBase) _is.Read<NobleBase>(this.tNobleInfo, 0, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<NobleBase>(this.tNobleInfo, "tNobleInfo");
        }

        public NobleNotice() {}
    }
}
