/*
 * Asks for update information for several games at once. It carries a user id struct on tag 0 and
 * a list of package entries on tag 1.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class GetGameUpdateAllReq : global::Wup.Jce.JceStruct
    {
        public global::ZENTERIX.UserId tId { get; set; } = null;

        /// <summary>
        /// Each element holds a package name, a version string and a 32-bit version code. The list
        /// is null until it is assigned or decoded.
        /// </summary>
        public global::System.Collections.Generic.List<GameRelease.UploadUserDownloadThirdGameDetailReq> locals { get; set; } = null;
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.locals, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (global::ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.locals = (List<UploadUserDownloadThirdGameDetailReq>)_is.Read(this.locals, 1, false);
        }


        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.tId, "tId");
            d.Display(this.locals, "locals");
        }

    }

}
