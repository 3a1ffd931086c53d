/*
 * Wraps a list of JiaoYouStreamInfo entries at tag 0. Each element serializes its own tags 0 to 2
 * nested inside this one.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace VelreNex.DraroRia.ToAnchor
{
    public class UpdateStreamInfo : JceStruct
    {
        public List<JiaoYouStreamInfo> vStream { get; set; } = new List<JiaoYouStreamInfo>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vStream, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The starting empty list is replaced by whatever Read returns, cast back to the typed
            // list.
            vStream = (List<JiaoYouStreamInfo>)_is.Read(vStream, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(vStream, "vStream");
        }
    }
}
