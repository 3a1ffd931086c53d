/*
 * Response with two lists of UserMaySearchWordItem, one list of UserMixHotSearchItem and a
 * SearchNavigateHotSpotInfo, all null until set or read. WriteTo and ReadFrom use tags 0, 1, 2 and
 * 4, and no field is at tag 3. Display prints the four fields in that order.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetMobilSearchNavigatePageRsp : JceStruct
    {
        public List<UserMaySearchWordItem> vWordList { get; set; }
        public List<UserMixHotSearchItem> vMixHotSearch { get; set; }
        public SearchNavigateHotSpotInfo tHotSpotInfo { get; set; }
        public List<UserMaySearchWordItem> vRecallGame { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vWordList, 0);
            _os.Write(this.vMixHotSearch, 1);
            _os.Write(this.tHotSpotInfo, 2);
            // vRecallGame sits at tag 4, not 3, and the number must stay the same in both methods
            // so that data from the other side lands in this field.
            _os.Write(this.vRecallGame, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.vWordList = _is.Read<List<UserMaySearchWordItem>>(this.vWordList, 0, false);
            this.vMixHotSearch = _is.Read<List<UserMixHotSearchItem>>(this.vMixHotSearch, 1, false);
            this.tHotSpotInfo = _is.Read<SearchNavigateHotSpotInfo>(this.tHotSpotInfo, 2, false);
            // Shares its element type with vWordList but reads from tag 4, so the two lists are
            // told apart only by their tags.
            this.vRecallGame = _is.Read<List<UserMaySearchWordItem>>(this.vRecallGame, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.vWordList, "vWordList");
            _jceDisplayer.Display(this.vMixHotSearch, "vMixHotSearch");
            _jceDisplayer.Display(this.tHotSpotInfo, "tHotSpotInfo");
            _jceDisplayer.Display(this.vRecallGame, "vRecallGame");
        }
    }
}
