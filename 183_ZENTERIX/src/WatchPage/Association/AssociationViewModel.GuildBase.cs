using Wup;

namespace Zenterix.WatchPage.Association
{
    public partial class AssociationViewModel
    {
        /// <summary>
        /// 099's GetGuildBaseRsp reads its GuildBaseInfo without the type bits (tag 11); the
        /// page's own GuildBaseInfo holds them, so the answer's tInfo (tag 2) is read again as it.
        /// </summary>
        private sealed class GuildBaseAnswer : Wup.Jce.JceStruct
        {
            public ZENTERIX.GuildBaseInfo tInfo { get; set; }

            public override void WriteTo(Wup.Jce.JceOutputStream _os)
            {
                _os.Write(tInfo, 2);
            }

            public override void ReadFrom(Wup.Jce.JceInputStream _is)
            {
                tInfo = (ZENTERIX.GuildBaseInfo)_is.Read(new ZENTERIX.GuildBaseInfo(), 2, false);
            }
        }

        private static int ReadGuildTypeBits(UniPacket pack)
        {
            return WupHelper.PacketToResp<GuildBaseAnswer>(pack)?.tInfo?.iGuildTypeBits ?? 0;
        }
    }
}
