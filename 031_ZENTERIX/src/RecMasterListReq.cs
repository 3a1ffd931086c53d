/*
 * Request message combining a caller identity, a filter struct, a sorter struct and an int page
 * number under tags 0 to 3. The three struct members are auto-properties that start as null, while
 * iPage starts at 0. WriteTo and ReadFrom use matching tags, and Display lists the fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//推荐陪玩列表请求

    public sealed class RecMasterListReq : JceStruct {

        public UserId tId { get; set; }

        public MasterFilter tFilter { get; set; }

        public MasterSorter tSorter { get; set; }

        /// <summary>
        /// Page number sent under tag 3. It starts at 0, and ReadFrom keeps the current value when
        /// the tag is absent.
        /// </summary>
        private int _iPage = (int)0;

        public int iPage {
            get {
                return _iPage;
            }
            set {
                _iPage = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(tFilter, 1);
            _os.Write(tSorter, 2);
            _os.Write(iPage, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.tFilter = (MasterFilter) _is.Read(tFilter, 1, false);
            this.tSorter = (MasterSorter) _is.Read(tSorter, 2, false);
            this.iPage = _is.Read(iPage, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(tFilter, "tFilter");
            _ds.Display(tSorter, "tSorter");
            _ds.Display(iPage, "iPage");
        }


    }
}
