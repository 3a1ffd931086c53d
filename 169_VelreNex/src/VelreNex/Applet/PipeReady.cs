/*
 * Wraps one string, sType, as a Jce struct written and read under tag 0, with the read treating
 * the tag as optional.
 */
namespace VelreNex.Applet
{
    public class PipeReady : global::Wup.Jce.JceStruct
    {
        /// <summary>
        ///  0 presenter控件 1 活动小窗等预留 
        /// </summary>
        public string sType { get; set; }


        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            sType = _is.Read(sType, 0, false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sType, 0, false);
        }

    }

}
