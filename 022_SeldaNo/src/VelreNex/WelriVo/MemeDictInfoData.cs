/*
 * Wraps a single byte list as a Jce message under tag 0. The list starts null until it is read or
 * assigned.
 */
namespace VelreNex.WelriVo
{
    using System.Collections.Generic;

    public class MemeDictInfoData : Wup.Jce.JceStruct
    {
        public List<byte> vData { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vData = (List<byte>) _is.Read(this.vData, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vData, 0);
        }
    }
}
