/*
 * Describes one welfare item of a game as a tagged Jce struct: its counts, time windows, pick and
 * receive state, content list, activation code and parameter maps. WriteTo, ReadFrom and Display
 * cover the same 29 fields in one order, using tags 0 to 32 with 25 through 28 unused. The two
 * dictionaries and the content list have no initializer, so they are null until assigned or read.
 * The strings start empty and the ints start at 0. ReadFrom keeps a property's current value when
 * its tag is absent.
 */
#nullable enable

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class GameWelfareInfo : JceStruct
    {
        public int gameId { get; set; } = 0;

        public int welfareId { get; set; } = 0;

        private string _welfareName = "";
        public string welfareName
        {
            get => _welfareName;
            set => _welfareName = value;
        }

        public int welfareType { get; set; } = 0;

        private string _welfareUsage = "";
        public string welfareUsage
        {
            get => _welfareUsage;
            set => _welfareUsage = value;
        }

        private string _welfareIntro = "";
        public string welfareIntro
        {
            get => _welfareIntro;
            set => _welfareIntro = value;
        }

        /// <summary>
        /// welfareCount and welfareUsedCount are independent ints at tags 6 and 7. This struct does
        /// not check that the used count stays within the total.
        /// </summary>
        public int welfareCount { get; set; } = 0;

        public int welfareUsedCount { get; set; } = 0;

        /// <summary>
        /// The times here, and the effective window at tags 16 and 17, are plain ints. Nothing in
        /// this struct checks that a start comes before its end.
        /// </summary>
        public int startTime { get; set; } = 0;

        public int endTime { get; set; } = 0;

        public int status { get; set; } = 0;

        /// <summary>
        /// Null on a new object. ReadFrom passes that null as the default, so packParam stays null
        /// when tag 11 is absent.
        /// </summary>
        public Dictionary<string, string> packParam { get; set; }

        public int currentTime { get; set; } = 0;

        public int duration { get; set; } = 0;

        /// <summary>
        /// Like packParam, this list is null until assigned, and it remains null after ReadFrom if
        /// tag 14 is missing.
        /// </summary>
        public List<GameWelfareInfoContent> contents { get; set; }

        public int isReceive { get; set; } = 0;

        public int effectiveStartTime { get; set; } = 0;

        public int effectiveEndTime { get; set; } = 0;

        public int receiveStatus { get; set; } = 0;

        public WelfareActivationCode activationCode { get; set; }

        public int userIfCanPick { get; set; } = 0;

        public int pickCountRecent { get; set; } = 0;

        public int onlineCount { get; set; } = 0;

        public int weight { get; set; } = 0;

        private string _platform = "";
        public string platform
        {
            get => _platform;
            set => _platform = value;
        }

        public int prizeType { get; set; } = 0;

        public int isGameAccount { get; set; } = 0;

        public int categoryId { get; set; } = 0;

        /// <summary>
        /// Another string map, with the same null default and read fallback as packParam, but at
        /// the last tag, 32.
        /// </summary>
        public Dictionary<string, string> prizeParam { get; set; }

        /// <summary>
        /// The maps, the list and the activation code go through the same tag-based Write calls as
        /// the scalars, in ascending tag order, so the collections at 11, 14 and 32 keep their
        /// positions in the sequence.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.gameId, 0);
            _os.Write(this.welfareId, 1);
            _os.Write(this.welfareName, 2, true);
            _os.Write(this.welfareType, 3);
            _os.Write(this.welfareUsage, 4, true);
            _os.Write(this.welfareIntro, 5, true);
            _os.Write(this.welfareCount, 6);
            _os.Write(this.welfareUsedCount, 7);
            _os.Write(this.startTime, 8);
            _os.Write(this.endTime, 9);
            _os.Write(this.status, 10);
            _os.Write(this.packParam, 11);
            _os.Write(this.currentTime, 12);
            _os.Write(this.duration, 13);
            _os.Write(this.contents, 14);
            _os.Write(this.isReceive, 15);
            _os.Write(this.effectiveStartTime, 16);
            _os.Write(this.effectiveEndTime, 17);
            _os.Write(this.receiveStatus, 18);
            _os.Write(this.activationCode, 19);
            _os.Write(this.userIfCanPick, 20);
            _os.Write(this.pickCountRecent, 21);
            _os.Write(this.onlineCount, 22);
            _os.Write(this.weight, 23);
            _os.Write(this.platform, 24, true);
            // Tags 25 to 28 are skipped, so prizeType resumes at 29. A new field placed in that
            // gap needs a number that both sides of the wire use.
            _os.Write(this.prizeType, 29);
            _os.Write(this.isGameAccount, 30);
            _os.Write(this.categoryId, 31);
            _os.Write(this.prizeParam, 32);
        }

        /// <summary>
        /// Reads follow the write order. The casts at tags 11, 14, 19 and 32 turn the value Read
        /// returns back into the declared map, list or struct type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.gameId = _is.Read(this.gameId, 0, false);
            this.welfareId = _is.Read(this.welfareId, 1, false);
            this.welfareName = _is.Read(this.welfareName, 2, false);
            this.welfareType = _is.Read(this.welfareType, 3, false);
            this.welfareUsage = _is.Read(this.welfareUsage, 4, false);
            this.welfareIntro = _is.Read(this.welfareIntro, 5, false);
            this.welfareCount = _is.Read(this.welfareCount, 6, false);
            this.welfareUsedCount = _is.Read(this.welfareUsedCount, 7, false);
            this.startTime = _is.Read(this.startTime, 8, false);
            this.endTime = _is.Read(this.endTime, 9, false);
            this.status = _is.Read(this.status, 10, false);
            this.packParam = (Dictionary<string, string>)_is.Read(this.packParam, 11, false);
            this.currentTime = _is.Read(this.currentTime, 12, false);
            this.duration = _is.Read(this.duration, 13, false);
            this.contents = (List<GameWelfareInfoContent>)_is.Read(this.contents, 14, false);
            this.isReceive = _is.Read(this.isReceive, 15, false);
            this.effectiveStartTime = _is.Read(this.effectiveStartTime, 16, false);
            this.effectiveEndTime = _is.Read(this.effectiveEndTime, 17, false);
            this.receiveStatus = _is.Read(this.receiveStatus, 18, false);
            this.activationCode = (WelfareActivationCode)_is.Read(this.activationCode, 19, false);
            this.userIfCanPick = _is.Read(this.userIfCanPick, 20, false);
            this.pickCountRecent = _is.Read(this.pickCountRecent, 21, false);
            this.onlineCount = _is.Read(this.onlineCount, 22, false);
            this.weight = _is.Read(this.weight, 23, false);
            this.platform = _is.Read(this.platform, 24, false);
            this.prizeType = _is.Read(this.prizeType, 29, false);
            this.isGameAccount = _is.Read(this.isGameAccount, 30, false);
            this.categoryId = _is.Read(this.categoryId, 31, false);
            this.prizeParam = (Dictionary<string, string>)_is.Read(this.prizeParam, 32, false);
        }

        /// <summary>
        /// Prints all 29 fields by name at the given nesting level, including the maps and list, in
        /// the same order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {

            var jd = new JceDisplayer(_os, _level);

            jd.Display(this.gameId, "gameId");
            jd.Display(this.welfareId, "welfareId");
            jd.Display(this.welfareName, "welfareName");
            jd.Display(this.welfareType, "welfareType");
            jd.Display(this.welfareUsage, "welfareUsage");
            jd.Display(this.welfareIntro, "welfareIntro");
            jd.Display(this.welfareCount, "welfareCount");
            jd.Display(this.welfareUsedCount, "welfareUsedCount");
            jd.Display(this.startTime, "startTime");
            jd.Display(this.endTime, "endTime");
            jd.Display(this.status, "status");
            jd.Display(this.packParam, "packParam");
            jd.Display(this.currentTime, "currentTime");
            jd.Display(this.duration, "duration");
            jd.Display(this.contents, "contents");
            jd.Display(this.isReceive, "isReceive");
            jd.Display(this.effectiveStartTime, "effectiveStartTime");
            jd.Display(this.effectiveEndTime, "effectiveEndTime");
            jd.Display(this.receiveStatus, "receiveStatus");
            jd.Display(this.activationCode, "activationCode");
            jd.Display(this.userIfCanPick, "userIfCanPick");
            jd.Display(this.pickCountRecent, "pickCountRecent");
            jd.Display(this.onlineCount, "onlineCount");
            jd.Display(this.weight, "weight");
            jd.Display(this.platform, "platform");
            jd.Display(this.prizeType, "prizeType");
            jd.Display(this.isGameAccount, "isGameAccount");
            jd.Display(this.categoryId, "categoryId");
            jd.Display(this.prizeParam, "prizeParam");
        }

    }
}
