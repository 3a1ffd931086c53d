/*
 * Carries a box's icon and name as two optional JCE string fields, tags 0 and 1. A reader that
 * finds a tag absent keeps the empty-string default.
 */
using Wup.Jce;

namespace VelreNex.DradaLix
{
    public class InitBoxInfo : JceStruct
    {
        public string BoxIcon { get; set; } = "";
        public string BoxName { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            BoxIcon = ins.Read(BoxIcon, 0, false);
            BoxName = ins.Read(BoxName, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(BoxIcon, 0);
            ous.Write(BoxName, 1);
        }
    }
}
