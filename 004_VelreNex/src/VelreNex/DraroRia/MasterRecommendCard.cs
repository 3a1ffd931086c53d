/*
 * Serializes a recommendation card as six JCE fields with tags 0 to 5 in declaration order: an app
 * id, a raw byte list, a title, a subtitle, a source type and a game name.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.DraroRia
{
    // CM.CMMasterCard.MasterRecommendCard
    public class MasterRecommendCard : JceStruct
    {
        public int iAppId { get; set; }
        public List<byte> vData { get; set; }

        /// <summary>
        /// The strings start empty, so a tag missing on read leaves "" rather than null.
        /// </summary>
        public string Title { get; set; } = "";
        public string SubTitle { get; set; } = "";

        public int SrcType { get; set; }
        public string GameName { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            iAppId = ins.Read(iAppId, 0, false);
            // Read returns an untyped object here, so the result is cast back to a byte list.
            vData = (List<byte>)ins.Read(vData, 1, false);
            Title = ins.Read(Title, 2, false);
            SubTitle = ins.Read(SubTitle, 3, false);
            SrcType = ins.Read(SrcType, 4, false);
            GameName = ins.Read(GameName, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(iAppId, 0);
            ous.Write(vData, 1);
            ous.Write(Title, 2, true);
            ous.Write(SubTitle, 3, true);
            ous.Write(SrcType, 4);
            ous.Write(GameName, 5, true);
        }

    }
}
