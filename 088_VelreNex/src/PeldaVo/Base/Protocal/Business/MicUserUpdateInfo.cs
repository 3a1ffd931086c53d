using System.Collections.Generic;
using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    /// <summary>
    /// The seats the owner sends to the room (tags guessed).
    /// </summary>
    public sealed class MicUserUpdateInfo : JceStruct
    {
        public MicOwnerInfo tOwnerInfo { get; set; } = new MicOwnerInfo();
        public List<MicUserInfo> vInfos { get; set; } = new List<MicUserInfo>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tOwnerInfo, 0);
            _os.Write(vInfos, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tOwnerInfo = (MicOwnerInfo)_is.Read(tOwnerInfo, 0, false);
            vInfos = (List<MicUserInfo>)_is.Read(vInfos, 1, false);
        }
    }
}
