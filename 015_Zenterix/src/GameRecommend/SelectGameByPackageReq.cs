/*
 * Request carrying a list of package-name strings under tag 0, written by WriteTo and restored by
 * ReadFrom.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace GameRecommend
{
    // struct
    public sealed class SelectGameByPackageReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts as null, unlike the string fields of the other structs, so code that reads it
        /// before a set or decode must handle null.
        /// </summary>
        public global::System.Collections.Generic.List<global::System.String> listPackage { get; set; } = null;
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.listPackage, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.listPackage = (List<string>)_is.Read(this.listPackage, 0, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.listPackage, "listPackage");
        }
    }
}
