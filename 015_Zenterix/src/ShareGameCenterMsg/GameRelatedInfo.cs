/*
 * Pairs a game model with a description and a tag list. All three reads are marked required, so
 * the stream must carry tags 0, 1 and 2, unlike most structs here.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace ShareGameCenterMsg
{ 
	public class GameRelatedInfo : JceStruct
    {
        public GameManageModel GameInfo { get; set; }
        public String GameDesc { get; set; } = "";
        public List<string> GameTags { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            GameInfo = (GameManageModel)ins.Read<GameManageModel>(GameInfo, 0, true);
            GameDesc = ins.Read(GameDesc, 1, true);
            GameTags = (List<string>)ins.Read<List<string>>(GameTags, 2, true);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)GameInfo, 0);
            ous.Write(GameDesc, 1, true);
            ous.Write(GameTags, 2);
        }
    }
}
