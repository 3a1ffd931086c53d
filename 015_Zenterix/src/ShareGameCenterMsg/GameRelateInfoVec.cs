/*
 * Wraps a list of GameRelatedInfo at tag 0. The read marks the tag as required, so a stream
 * without it fails instead of keeping the starting empty list.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ShareGameCenterMsg
{ 
	public class GameRelateInfoVec : JceStruct
    {
		public List<GameRelatedInfo> VecGameRelateInfo = new List<GameRelatedInfo>();

		public override void ReadFrom(JceInputStream ins)
        {
            VecGameRelateInfo = (List<GameRelatedInfo>)ins.Read<List<GameRelatedInfo>>(VecGameRelateInfo, 0, true);     
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(VecGameRelateInfo, 0);
        }
    }
}
