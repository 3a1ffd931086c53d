using Wup.Jce;

namespace PriviZa.Req
{
    /// <summary>
    /// Anchor and game context shared by every request type in this file, always carried under tag
    /// 0 of the enclosing message.
    /// </summary>
    public class AdvReq : JceStruct
    {
        /// <summary>
        /// Written as a long, so the reader must also read tag 0 as a long.
        /// </summary>
        public long AnchorPid
        {
            get;
            set;
        }

        public string AnchorName
        {
            get;
            set;
        } = "";


        public int GameId
        {
            get;
            set;
        }

        public string GameName
        {
            get;
            set;
        } = "";


        public string LiveDesc
        {
            get;
            set;
        } = "";


        public override void ReadFrom(JceInputStream ins)
        {
            this.AnchorPid = ins.Read(this.AnchorPid, 0, false);
            this.AnchorName = ins.Read(this.AnchorName, 1, false);
            this.GameId = ins.Read(this.GameId, 2, false);
            this.GameName = ins.Read(this.GameName, 3, false);
            this.LiveDesc = ins.Read(this.LiveDesc, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AnchorPid, 0);
            ous.Write(this.AnchorName, 1, true);
            ous.Write(this.GameId, 2);
            ous.Write(this.GameName, 3, true);
            ous.Write(this.LiveDesc, 4, true);
        }
    }
}
