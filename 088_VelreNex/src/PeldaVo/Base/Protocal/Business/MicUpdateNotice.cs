using System.Collections.Generic;
using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    /// <summary>
    /// Bus notice of the seats, posted by the member panel (tag guessed).
    /// </summary>
    public sealed class MicUpdateNotice : JceStruct
    {
        public List<MicUserInfo> micUserInfo { get; set; } = new List<MicUserInfo>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(micUserInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            micUserInfo = (List<MicUserInfo>)_is.Read(micUserInfo, 0, false);
        }
    }
}
