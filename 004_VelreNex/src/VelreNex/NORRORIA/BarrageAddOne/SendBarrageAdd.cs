/*
 * Wraps one content string on tag 0. The read is optional, so an absent tag keeps the current
 * value, which starts empty.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.BarrageAddOne
{
    public class SendBarrageAdd : JceStruct
    {//发送弹幕
        
        public string sContent { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sContent = _is.Read<string>(sContent, 0, false);
        }
        
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sContent, 0, true);
        }        

    }

}
