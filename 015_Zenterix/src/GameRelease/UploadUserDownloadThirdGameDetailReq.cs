/*
 * Describes one package by name, version string and integer version code on tags 0 to 2.
 * GetGameUpdateAllReq sends a list of these under tag 1.
 */
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class UploadUserDownloadThirdGameDetailReq : global::Wup.Jce.JceStruct
    {
        private string _packageName = "";

        public global::System.String packageName
        {
            get
            {
                return this._packageName;
            }
            set
            {
                this._packageName = value;
            }
        }

        /// <summary>
        /// Free-form version text, separate from versionCode; nothing here parses or compares the
        /// two.
        /// </summary>
        private string _version = "";

        public global::System.String version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _versionCode = default(int);

        /// <summary>
        /// A 32-bit int, whereas GameUpdatePushInfo.versionCode is 64-bit. Codes above
        /// 2,147,483,647 cannot be held here.
        /// </summary>
        public global::System.Int32 versionCode
        {
            get
            {
                return this._versionCode;
            }
            set
            {
                this._versionCode = value;
            }
        }
#region Serializer


        /// <summary>
        /// Unlike most structs here, tag 0 is a string, and it is written with true as the third
        /// argument like every other string field.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.packageName, 0, true);
            _os.Write(this.version, 1, true);
            _os.Write(this.versionCode, 2);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // A missing tag 0 keeps packageName at its current value, which is an empty string on
            // a fresh instance.
            this.packageName = _is.Read(this.packageName, 0, false);
            this.version = _is.Read(this.version, 1, false);
            this.versionCode = _is.Read(this.versionCode, 2, false);
        }


        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.packageName, "packageName");
            d.Display(this.version, "version");
            d.Display(this.versionCode, "versionCode");
        }


#endregion
    }

}
