using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    public class NegativeFeedbackInfo : JceStruct
    {
        public string NegativeFeedbackText
        {
            get;
            set;
        } = "";


        public int NegativeFeedbackRule
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream ins)
        {
            this.NegativeFeedbackText = ins.Read(this.NegativeFeedbackText, 0, false);
            this.NegativeFeedbackRule = ins.Read(this.NegativeFeedbackRule, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.NegativeFeedbackText, 0, true);
            ous.Write(this.NegativeFeedbackRule, 1);
        }
    }
}
