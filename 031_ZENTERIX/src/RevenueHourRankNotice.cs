/*
 * Push message for an hourly ranking, with thirteen fields under tags 0 to 12: three lists of
 * RevenueHourRankItem, one single RevenueHourRankItem, a nested RevenueActivityLevelItem, a long
 * under tag 2 and seven ints. WriteTo emits the tags in ascending order. ReadFrom decodes the same
 * tags and casts list and struct results back to their types. Display prints the fields in that
 * same order, and nested items go to the stream as structs in their own right.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX {
//小时榜推送

    public sealed class RevenueHourRankNotice : JceStruct {

        /// <summary>
        /// List of entries under tag 0. Like the other list and struct members here, it is null
        /// until assigned or decoded.
        /// </summary>
        public List<RevenueHourRankItem> vRankItem { get; set; }

        /// <summary>
        /// A single entry under tag 1, separate from vCurRankItem under tag 5, which is a list of
        /// the same type; the two travel independently.
        /// </summary>
        public RevenueHourRankItem tCurRankItem { get; set; }

        private long _lLessValue = (long)0;

        public long lLessValue {
            get {
                return _lLessValue;
            }
            set {
                _lLessValue = value;
            }
        }


        private int _iGameId = (int)0;

        public int iGameId {
            get {
                return _iGameId;
            }
            set {
                _iGameId = value;
            }
        }


        /// <summary>
        /// List under tag 4. Tags 0 and 5 hold lists of the same element type, so only the tag
        /// number tells a reader which list an entry belongs to.
        /// </summary>
        public List<RevenueHourRankItem> vPreRankTop { get; set; }

        public List<RevenueHourRankItem> vCurRankItem { get; set; }

        /// <summary>
        /// The ranking under tag 6 and its change under tag 7 are plain ints. A negative change is
        /// stored as is, because this class applies no range check.
        /// </summary>
        private int _iRanking = (int)0;

        public int iRanking {
            get {
                return _iRanking;
            }
            set {
                _iRanking = value;
            }
        }


        private int _iRankingChange = (int)0;

        public int iRankingChange {
            get {
                return _iRankingChange;
            }
            set {
                _iRankingChange = value;
            }
        }


        /// <summary>
        /// The hour values under tags 8 and 9 are plain ints, with no range check in this class.
        /// </summary>
        private int _iPreHour = (int)0;

        public int iPreHour {
            get {
                return _iPreHour;
            }
            set {
                _iPreHour = value;
            }
        }


        private int _iCurHour = (int)0;

        public int iCurHour {
            get {
                return _iCurHour;
            }
            set {
                _iCurHour = value;
            }
        }


        /// <summary>
        /// Nested level struct under tag 10, decoded with RevenueActivityLevelItem's own tags 0 to
        /// 6.
        /// </summary>
        public RevenueActivityLevelItem tCurLevelItem { get; set; }

        private int _iShowScoreMode = (int)0;

        public int iShowScoreMode {
            get {
                return _iShowScoreMode;
            }
            set {
                _iShowScoreMode = value;
            }
        }


        private int _iShowIconMode = (int)0;

        public int iShowIconMode {
            get {
                return _iShowIconMode;
            }
            set {
                _iShowIconMode = value;
            }
        }


        /// <summary>
        /// Writes follow tags 0 to 12. Any added field needs the same new tag in WriteTo, ReadFrom
        /// and Display, so that the three stay in step.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(vRankItem, 0);
            _os.Write(tCurRankItem, 1);
            _os.Write(lLessValue, 2);
            _os.Write(iGameId, 3);
            _os.Write(vPreRankTop, 4);
            _os.Write(vCurRankItem, 5);
            _os.Write(iRanking, 6);
            _os.Write(iRankingChange, 7);
            _os.Write(iPreHour, 8);
            _os.Write(iCurHour, 9);
            _os.Write(tCurLevelItem, 10);
            _os.Write(iShowScoreMode, 11);
            _os.Write(iShowIconMode, 12);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.vRankItem = (List<RevenueHourRankItem>) _is.Read(vRankItem, 0, false);
            this.tCurRankItem = (RevenueHourRankItem) _is.Read(tCurRankItem, 1, false);
            this.lLessValue = _is.Read(lLessValue, 2, false);
            this.iGameId = _is.Read(iGameId, 3, false);
            this.vPreRankTop = (List<RevenueHourRankItem>) _is.Read(vPreRankTop, 4, false);
            this.vCurRankItem = (List<RevenueHourRankItem>) _is.Read(vCurRankItem, 5, false);
            this.iRanking = _is.Read(iRanking, 6, false);
            this.iRankingChange = _is.Read(iRankingChange, 7, false);
            this.iPreHour = _is.Read(iPreHour, 8, false);
            this.iCurHour = _is.Read(iCurHour, 9, false);
            this.tCurLevelItem = (RevenueActivityLevelItem) _is.Read(tCurLevelItem, 10, false);
            this.iShowScoreMode = _is.Read(iShowScoreMode, 11, false);
            this.iShowIconMode = _is.Read(iShowIconMode, 12, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vRankItem, "vRankItem");
            _ds.Display(tCurRankItem, "tCurRankItem");
            _ds.Display(lLessValue, "lLessValue");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(vPreRankTop, "vPreRankTop");
            _ds.Display(vCurRankItem, "vCurRankItem");
            _ds.Display(iRanking, "iRanking");
            _ds.Display(iRankingChange, "iRankingChange");
            _ds.Display(iPreHour, "iPreHour");
            _ds.Display(iCurHour, "iCurHour");
            _ds.Display(tCurLevelItem, "tCurLevelItem");
            _ds.Display(iShowScoreMode, "iShowScoreMode");
            _ds.Display(iShowIconMode, "iShowIconMode");
        }


    }
}
