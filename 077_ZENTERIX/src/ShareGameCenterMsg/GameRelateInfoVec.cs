/*
 * Wraps a list of GameRelatedInfo in JCE tag 0. ReadFrom marks the tag as required, so a stream
 * without it fails to decode instead of leaving the empty default list.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ShareGameCenterMsg
{

    public class GameRelateInfoVec : JceStruct
    {

        public List<GameRelatedInfo> VecGameRelateInfo = new List<GameRelatedInfo>();

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            VecGameRelateInfo = (List<GameRelatedInfo>)_is.Read((List<GameRelatedInfo>)VecGameRelateInfo, 0, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VecGameRelateInfo, 0);
        }
        #endregion
    }
}
