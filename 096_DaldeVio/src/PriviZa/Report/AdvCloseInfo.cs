using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    public class AdvCloseInfo : JceStruct
    {
        public int CloseScene
        {
            get;
            set;
        }

        public string CloseText
        {
            get;
            set;
        } = "";


        public override void ReadFrom(JceInputStream ins)
        {
            this.CloseScene = ins.Read(this.CloseScene, 0, false);
            this.CloseText = ins.Read(this.CloseText, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.CloseScene, 0);
            ous.Write(this.CloseText, 1, true);
        }
    }
}
