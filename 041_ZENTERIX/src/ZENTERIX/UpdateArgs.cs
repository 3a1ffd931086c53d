/*
 * Packs a user id, a mobile update-info response and a test-mode integer into one Jce struct,
 * written and read under tags 0, 1 and 2; Display prints the same fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class UpdateArgs : JceStruct {
        private int _iTestMode;

        public UserId tId { get; set; }

        public GetMobileUpdateInfoRsp tUpdateInfoRsp { get; set; }

        public int iTestMode {
            get => this._iTestMode;
            set => this._iTestMode = value;
        }

        /// <summary>
        /// These tag numbers must match ReadFrom's, or values land in the wrong members.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tId, 0);
            _os.Write(this.tUpdateInfoRsp, 1);
            _os.Write(this.iTestMode, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            this.tUpdateInfoRsp = (GetMobileUpdateInfoRsp) _is.Read<GetMobileUpdateInfoRsp>(this.tUpdateInfoRsp, 1, false);
            // The existing value is kept when tag 2 is absent.
            this.iTestMode = _is.Read(this.iTestMode, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            var jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display<UserId>(this.tId, "tId");
            jceDisplayer.Display<GetMobileUpdateInfoRsp>(this.tUpdateInfoRsp, "tUpdateInfoRsp");
            jceDisplayer.Display(this.iTestMode, "iTestMode");
        }
    }
}
