/*
 * Response wrapping a list of SelectGameByPackageDetailRsp entries under tag 0. Each entry keeps
 * its own tags 0 to 2 nested inside this list.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace GameRecommend
{
    // struct
    public sealed class SelectGameByPackageRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null until assigned or decoded, so consumers must check it before iterating.
        /// </summary>
        public global::System.Collections.Generic.List<GameRecommend.SelectGameByPackageDetailRsp> listGameInfo { get; set; } = null;
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.listGameInfo, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.listGameInfo = (List<SelectGameByPackageDetailRsp>)_is.Read(this.listGameInfo, 0, false);
        }


        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.listGameInfo, "listGameInfo");
        }

    }

}
