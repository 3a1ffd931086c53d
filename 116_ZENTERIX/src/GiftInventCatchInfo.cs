/*
 * Jce record that combines a nested GiftInventBigAwardRemainTimeInfo under tag 0, a list of
 * GiftInventPrizeUserInfo under tag 1 and a long score under tag 2. Serializing it also writes the
 * nested struct and the list elements through their own WriteTo methods.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    public sealed class GiftInventCatchInfo : JceStruct
    {

        /// <summary>
        /// Both reference-typed properties start null and are passed to Write as they stand.
        /// </summary>
        public GiftInventBigAwardRemainTimeInfo tBigAwardRemainTimeInfo { get; set; }

        public List<GiftInventPrizeUserInfo> vPrizeUserList { get; set; }

        private long _lBigAwardPoolScore = 0;
        public long lBigAwardPoolScore
        {
            get
            {
                return _lBigAwardPoolScore;
            }
            set
            {
                _lBigAwardPoolScore = value;
            }
        }

        /// <summary>
        /// Tag order 0, 1, 2 here must match ReadFrom, where the struct and list reads are cast
        /// back to their declared types.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tBigAwardRemainTimeInfo, 0);
            _os.Write(vPrizeUserList, 1);
            _os.Write(lBigAwardPoolScore, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tBigAwardRemainTimeInfo = (GiftInventBigAwardRemainTimeInfo)_is.Read(tBigAwardRemainTimeInfo, 0, false);
            vPrizeUserList = (List<GiftInventPrizeUserInfo>)_is.Read(vPrizeUserList, 1, false);
            lBigAwardPoolScore = _is.Read(lBigAwardPoolScore, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tBigAwardRemainTimeInfo, "tBigAwardRemainTimeInfo");
            _ds.Display(vPrizeUserList, "vPrizeUserList");
            _ds.Display(lBigAwardPoolScore, "lBigAwardPoolScore");
        }
    }
}
