/*
 * Carries a box icon and a name as a Jce struct at tags 0 and 1; both start empty and are optional
 * when read.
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
            ous.Write(BoxIcon, 0, true);
            ous.Write(BoxName, 1, true);
        }
    }
    
}
