/*
 * Jce-serializable popup payload with raw bytes at tag 0 and a nested GameReportInfo at tag 1,
 * read and written with the same tags.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend.Model
{
    public class PopupMsgInfo : JceStruct
    {
        public List<byte> vContext { get; set; }
        public GameReportInfo GameReport { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            // Read returns object, hence the casts; both tags are optional.
            vContext = (List<byte>)ins.Read(vContext, 0, false);
            GameReport = (GameReportInfo)ins.Read(GameReport, 1, false);
		}

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(vContext, 0);
            ous.Write(GameReport, 1);
        }
    }
}
