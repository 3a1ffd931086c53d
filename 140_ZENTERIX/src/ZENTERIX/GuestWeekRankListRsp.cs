/*
 * Carries one page of a weekly rank list as a JCE struct: the rank entries, the paging values
 * iStart, iCount and iTotal, an id and two display modes. WriteTo puts each property under a fixed
 * tag from 0 to 6, ReadFrom reads the same tags back, and Display prints them in that order. The
 * tag numbers, not the order of declaration, link the writer to the reader, so the two methods
 * must always change together.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX {
    /// <summary>
    /// 返回董事会周榜榜单
    /// </summary>
    public sealed class GuestWeekRankListRsp : JceStruct {
        public GuestWeekRankListRsp() {
        }

        /// <summary>
        /// No initializer, so the list is null until it is assigned or filled by ReadFrom; it
        /// travels under tag 0.
        /// </summary>
        public List<WeekRankItem> vWeekRankItem {
            get; set;
        }
        /// <summary>
        /// iStart, iCount and iTotal are plain ints under tags 1 to 3; nothing in this struct
        /// checks that iStart plus iCount stays within iTotal.
        /// </summary>
        int _iStart = 0;
        public int iStart {
            get {
                return this._iStart;
            }
            set {
                this._iStart = value;
            }
        }
        int _iCount = 0;
        public int iCount {
            get {
                return this._iCount;
            }
            set {
                this._iCount = value;
            }
        }
        int _iTotal = 0;
        public int iTotal {
            get {
                return this._iTotal;
            }
            set {
                this._iTotal = value;
            }
        }
        long _lPid = 0L;
        public long lPid {
            get {
                return this._lPid;
            }
            set {
                this._lPid = value;
            }
        }
        /// <summary>
        /// The two mode values are carried as opaque ints under tags 5 and 6; this struct never
        /// branches on them.
        /// </summary>
        int _iShowScoreMode = 0;
        public int iShowScoreMode {
            get {
                return this._iShowScoreMode;
            }
            set {
                this._iShowScoreMode = value;
            }
        }
        int _iShowIconMode = 0;
        public int iShowIconMode {
            get {
                return this._iShowIconMode;
            }
            set {
                this._iShowIconMode = value;
            }
        }
        /// <summary>
        /// The tags 0 to 6 must match ReadFrom one for one; renumbering only one side would put
        /// decoded values into the wrong properties.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.vWeekRankItem, 0);
            _os.Write(this.iStart, 1);
            _os.Write(this.iCount, 2);
            _os.Write(this.iTotal, 3);
            _os.Write(this.lPid, 4);
            _os.Write(this.iShowScoreMode, 5);
            _os.Write(this.iShowIconMode, 6);
        }

        public override void ReadFrom(JceInputStream _is) {
            // Each Read gets the current value as its fallback and false as its required flag, so
            // a tag missing from the stream raises no error and the property keeps its prior
            // value.
            this.vWeekRankItem = (List<WeekRankItem>)_is.Read(this.vWeekRankItem, 0, false);
            this.iStart = (int)_is.Read(this.iStart, 1, false);
            this.iCount = (int)_is.Read(this.iCount, 2, false);
            this.iTotal = (int)_is.Read(this.iTotal, 3, false);
            this.lPid = (long)_is.Read(this.lPid, 4, false);
            this.iShowScoreMode = (int)_is.Read(this.iShowScoreMode, 5, false);
            this.iShowIconMode = (int)_is.Read(this.iShowIconMode, 6, false);
        }

        /// <summary>
        /// The labels are the property names, printed in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<WeekRankItem>(this.vWeekRankItem, "vWeekRankItem");
            _ds.Display(this.iStart, "iStart");
            _ds.Display(this.iCount, "iCount");
            _ds.Display(this.iTotal, "iTotal");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iShowScoreMode, "iShowScoreMode");
            _ds.Display(this.iShowIconMode, "iShowIconMode");
        }
    }
}
