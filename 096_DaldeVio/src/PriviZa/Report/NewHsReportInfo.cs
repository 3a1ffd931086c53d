using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    /// <summary>
    /// Tags start at 1, and tag 0 is never read or written by this type.
    /// </summary>
    public class NewHsReportInfo : JceStruct
    {
        public string AdStyle
        {
            get;
            set;
        } = "";


        public string AdClickArea
        {
            get;
            set;
        } = "";


        public string CloseType
        {
            get;
            set;
        } = "";


        /// <summary>
        /// Tag 0 is skipped, so the first field is read from tag 1.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            this.AdStyle = ins.Read(this.AdStyle, 1, false);
            this.AdClickArea = ins.Read(this.AdClickArea, 2, false);
            this.CloseType = ins.Read(this.CloseType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdStyle, 1, true);
            ous.Write(this.AdClickArea, 2, true);
            ous.Write(this.CloseType, 3, true);
        }
    }
}
