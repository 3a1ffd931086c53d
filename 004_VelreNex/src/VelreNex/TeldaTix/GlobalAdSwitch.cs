/*
 * Jce message with a single flag at tag 0. It starts true, so an absent tag reads as true.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class GlobalAdSwitch : JceStruct
    {
        public bool IsShow = true;
        public override void ReadFrom(JceInputStream ins)
        {
            IsShow = ins.Read(IsShow, 0, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsShow, 0);
        }
    }
}
