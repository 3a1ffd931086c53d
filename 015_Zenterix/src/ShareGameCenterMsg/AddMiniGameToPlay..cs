/*
 * Holds a game's name and icon plus an optional mini-game ad record under JCE tags 0 to 2.
 * ReadFrom passes each current value in as the fallback, so fields absent from the stream keep
 * what they held.
 */
using Wup.Jce;
using System;

namespace ShareGameCenterMsg
{ 
	public class AddMiniGameToPlay : JceStruct
    {
        public String GameName { get; set; }
        public String GameIcon { get; set; }
        public MiniGameInfo MiniGameAdInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            GameName = ins.Read(GameName, 0, false);
            GameIcon = ins.Read(GameIcon, 1, false);
            MiniGameAdInfo = (MiniGameInfo)ins.Read<MiniGameInfo>(MiniGameAdInfo, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(GameName, 0, true);
            ous.Write(GameIcon, 1, true);
            ous.Write((JceStruct)this.MiniGameAdInfo, 2);
        }
    }
}
