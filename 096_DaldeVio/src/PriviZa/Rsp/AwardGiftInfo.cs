using PriviZa.Config;
using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Rsp
{
    /// <summary>
    /// Gift entry used as the value type of AdAwardInfo.AwardGiftMap.
    /// </summary>
    public class AwardGiftInfo : JceStruct
    {
        public string AwardImgUrl { get; set; } = "";
        public int AwardNum { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            AwardImgUrl = _is.Read(AwardImgUrl, 0, false);
            AwardNum = _is.Read(AwardNum, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(AwardImgUrl, 0, true);
            _os.Write(AwardNum, 1);
        }
    }
}
