/*
 * Reply to GetGameUpdateAllReq: a GameCeterResponse header on tag 0 and a list of
 * GameUpdatePushInfo entries on tag 1.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class GetGameUpdateAllRsp : global::Wup.Jce.JceStruct
    {
        public global::GameRelease.GameCeterResponse response { get; set; } = null;

        /// <summary>
        /// Null on a fresh instance, and ReadFrom leaves it null when tag 1 is absent, so check
        /// both response and updateInfos before use.
        /// </summary>
        public global::System.Collections.Generic.List<GameRelease.GameUpdatePushInfo> updateInfos { get; set; } = null;
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.updateInfos, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (GameCeterResponse)_is.Read(this.response, 0, false);
            this.updateInfos = (List<GameUpdatePushInfo>)_is.Read(this.updateInfos, 1, false);
        }


        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.response, "response");
            d.Display(this.updateInfos, "updateInfos");
        }

    }

}
