/*
 * Holds a barrage counter increment as a Jce struct with five fields on tags 0 to 4: counter ID,
 * amount, text, icon link and trigger type. WriteTo emits them in tag order. ReadFrom reads each
 * one as optional, so a missing tag leaves that property at its current value.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.BarrageAddOne
{
    public class BarrageAddOne : JceStruct
    {    //弹幕计数自增
        
        public int iCounterId { get; set; } = 0;    //计数器ID

        public int iCount { get; set; } = 0;    //增加的数值

        public string sContent { get; set; } = "";    //文案

        public string sIconUrl { get; set; } = "";    //图片链接

        public int iTriggerType { get; set; } = 0;    //触发方式

        /// <summary>
        /// The tag numbers here must match those in WriteTo, or a written struct will not read back
        /// into the same properties.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCounterId = _is.Read<int>(this.iCounterId, 0, false);
            this.iCount = _is.Read<int>(this.iCount, 1, false);
            this.sContent = _is.Read<string>(this.sContent, 2, false);
            this.sIconUrl = _is.Read<string>(this.sIconUrl, 3, false);
            this.iTriggerType = _is.Read<int>(this.iTriggerType, 4, false);
        }
        
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCounterId, 0);
            _os.Write(this.iCount, 1);
            _os.Write(this.sContent, 2, true);
            _os.Write(this.sIconUrl, 3, true);
            _os.Write(this.iTriggerType, 4);
        }        

    }
}
