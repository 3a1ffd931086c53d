/*
 * Holds a nickname and an avatar URL as a two-field JCE struct, written and read under tags 0 and
 * 1 and printed by Display.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GuideStrollPresenterEntranceNotice : JceStruct {

        /// <summary>
        /// Both strings start as "" rather than null, so a newly built instance still has a value
        /// for WriteTo.
        /// </summary>
        string _sNickName = "";
        public string sNickName {
            get {
                return this._sNickName;
            }
            set {
                this._sNickName = value;
            }
        }
        string _sAvatarUrl = "";
        public string sAvatarUrl {
            get {
                return this._sAvatarUrl;
            }
            set {
                this._sAvatarUrl = value;
            }
        }
        public override void WriteTo(JceOutputStream _os) {
            // Unlike the numeric writes elsewhere, string writes pass a third argument, true,
            // which the Read calls do not mirror; the order of tags 0 and 1 must match ReadFrom.
            _os.Write(this.sNickName, 0, true);
            _os.Write(this.sAvatarUrl, 1, true);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.sNickName = (string)_is.Read(this.sNickName, 0, false);
            this.sAvatarUrl = (string)_is.Read(this.sAvatarUrl, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
        }
    }
}
