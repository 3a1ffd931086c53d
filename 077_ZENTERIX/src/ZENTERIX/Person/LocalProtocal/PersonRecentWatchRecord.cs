/*
 * Defines the Jce structs used to store viewing history locally, plus one view-model for display.
 * The persisted tree is Record, a map from user id to UserRecord, whose days are DayRecord
 * entries, each holding a collection of HistoryItem. LocalHistoryRecord and RecentWatchRecord are
 * separate flat maps from user id to HistoryItem or RecentWatchItem collections. Every Jce type
 * here writes and reads the same tag numbers, with optional reads, so missing tags keep current
 * values.
 */
using System;

using System.Collections.Generic;

using System.Collections.ObjectModel;

using System.Text;

using Wup.Jce;





namespace Zenterix.Person.LocalProtocal.OldHistory

{

    /// <summary>

    /// 单日的浏览记录  仅本地使用

    /// </summary>

    public class DayRecord : JceStruct

    {

        /// <summary>
        /// No initializer, so sDate is null until assigned or read, unlike the string fields of
        /// HistoryItem.
        /// </summary>
        public string sDate { get; set; }

        /// <summary>
        /// Starts as an empty collection, which Read returns unchanged when tag 1 is missing.
        /// </summary>
        public ObservableCollection<HistoryItem> vRecords { get; set; } = new ObservableCollection<HistoryItem>();



        public override void ReadFrom(JceInputStream _is)

        {

            this.sDate = _is.Read(this.sDate, 0, false);

            this.vRecords = _is.Read<ObservableCollection<HistoryItem>>(this.vRecords, 1, false);

        }



        public override void WriteTo(JceOutputStream _os)

        {

            _os.Write(this.sDate, 0, false);

            // Cast to object so the runtime-type Write overload serializes the collection.
            _os.Write((object)this.vRecords, 1);

        }

    }



    public sealed class HistoryItem : JceStruct

    {

        /// <summary>
        /// Written as a long at tag 0; the string fields below start as "", so none is null on a
        /// fresh instance.
        /// </summary>
        public long lUid { get; set; }

        public string sNick { get; set; } = "";

        public string sGame { get; set; } = "";

        public string sAvatar { get; set; } = "";

        private string _sLiveDesc = "";

        public string sLiveDesc

        {

            get

            {

                return this._sLiveDesc;

            }

            set

            {

                // Line breaks are stripped, so "a\r\nb" becomes "ab". The value must not be null,
                // since Replace is called on it directly.
                string desc = value.Replace("\r", "");

                desc = desc.Replace("\n", "");

                this._sLiveDesc = desc;

            }

        }



        public override void WriteTo(JceOutputStream _os)

        {

            _os.Write(this.lUid, 0);

            _os.Write(this.sNick, 1, false);

            _os.Write(this.sGame, 2, false);

            _os.Write(this.sAvatar, 3, false);

            _os.Write(this.sLiveDesc, 4, false);

        }



        public override void ReadFrom(JceInputStream _is)

        {

            this.lUid = _is.Read(this.lUid, 0, false);

            this.sNick = _is.Read(this.sNick, 1, false);

            this.sGame = _is.Read(this.sGame, 2, false);

            this.sAvatar = _is.Read(this.sAvatar, 3, false);

            // Goes through the setter, so line breaks in a stored description are removed on read
            // as well.
            this.sLiveDesc = _is.Read(this.sLiveDesc, 4, false);

        }



        public override void Display(StringBuilder _os, int _level)

        {

            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.lUid, "lUid");

            _ds.Display(this.sNick, "sNick");

            _ds.Display(this.sGame, "sGame");

            _ds.Display(this.sAvatar, "sAvatar");

            _ds.Display(this.sLiveDesc, "sLiveDesc");

        }

    }



    /// <summary>

    /// 用于本地记录个人中心每个用户的浏览记录

    /// </summary>

    public sealed class LocalHistoryRecord : JceStruct

    {

        /// <summary>
        /// Keyed by user id; no initializer, so it stays null until assigned or read.
        /// </summary>
        public Dictionary<long, ObservableCollection<HistoryItem>> vHistory { get; set; }

        public override void WriteTo(JceOutputStream _os)

        {

            // The cast selects the IDictionary overload of Write.
            _os.Write((System.Collections.IDictionary)this.vHistory, 0);

        }



        public override void ReadFrom(JceInputStream _is)

        {

            this.vHistory = _is.Read(this.vHistory, 0, false);

        }



        public override void Display(StringBuilder _os, int _level)

        {

            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.vHistory, "vHistory");

        }

    }

    /// <summary>

    /// 用于本地显示个人中心几日的浏览记录

    /// </summary>

    internal class NewDayRecord : BelvaTra.UI.ViewModelBase

    {

        /// <summary>
        /// Not serialized: the class has no ReadFrom or WriteTo, and each setter passes its
        /// property name to the base class Set.
        /// </summary>
        private string _sDate = "";

        public string sDate

        {

            get { return _sDate; }

            set { Set("sDate", ref _sDate, value); }

        }



        /// <summary>
        /// Starts empty, so Records is never null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<HistoryItem> _records = new ObservableCollection<HistoryItem>();

        public ObservableCollection<HistoryItem> Records

        {

            get { return _records; }

            set { Set("Records", ref _records, value); }

        }

    }

    

    public sealed class RecentWatchItem : JceStruct

    {

        public string sGame { get; set; } = "";

        public int iGameId { get; set; }



        public override void WriteTo(JceOutputStream _os)

        {

            _os.Write(this.sGame, 0, false);

            _os.Write(this.iGameId, 1);

        }



        public override void ReadFrom(JceInputStream _is)

        {

            this.sGame = _is.Read(this.sGame, 0, false);

            this.iGameId = _is.Read(this.iGameId, 1, false);

        }



        public override void Display(StringBuilder _os, int _level)

        {

            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.sGame, "sGame");

            _ds.Display(this.iGameId, "iGameId");

        }

    }



    public sealed class RecentWatchRecord : JceStruct

    {

        /// <summary>
        /// Keyed by user id, like vHistory in LocalHistoryRecord; null until assigned or read.
        /// </summary>
        public Dictionary<long, ObservableCollection<RecentWatchItem>> vRecent { get; set; }



        public override void WriteTo(JceOutputStream _os)

        {

            _os.Write((System.Collections.IDictionary)this.vRecent, 0);

        }



        public override void ReadFrom(JceInputStream _is)

        {

            this.vRecent = _is.Read(this.vRecent, 0, false);

        }



        public override void Display(StringBuilder _os, int _level)

        {

            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.vRecent, "vRecent");

        }

    }

    /// <summary>

    /// 用于本地记录个人中心每个用户每日的浏览记录 并生成文件

    /// </summary>

    internal class Record : JceStruct

    {

        /// <summary>
        /// Root of the tree that XmlFunc saves and loads; it starts empty, so a fresh Record can be
        /// filled without a null check.
        /// </summary>
        public Dictionary<long,UserRecord> vUserRecords { get; set; } = new Dictionary<long, UserRecord>();



        public override void ReadFrom(JceInputStream _is)

        {

            // When tag 0 is absent, the current dictionary is kept, and it starts empty.
            this.vUserRecords =(Dictionary<long, UserRecord>) _is.Read(this.vUserRecords, 0, false);

        }



        public override void WriteTo(JceOutputStream _os)

        {

            _os.Write((System.Collections.IDictionary)this.vUserRecords, 0);

        }

    }

    /// <summary>

    /// 用户的记录

    /// </summary>

    internal class UserRecord : JceStruct

    {

        public long lUid { get; set; }

        public ObservableCollection<DayRecord> vDayRecords { get; set; } = new ObservableCollection<DayRecord>();

        public override void ReadFrom(JceInputStream _is)

        {

            this.lUid = _is.Read(this.lUid, 0, false);

            // Reads the day list at tag 1 after lUid at tag 0, mirroring WriteTo; a missing tag
            // leaves the initial empty collection.
            this.vDayRecords = _is.Read(this.vDayRecords, 1, false);

        }



        public override void WriteTo(JceOutputStream _os)

        {

            _os.Write(this.lUid, 0);

            _os.Write((object)this.vDayRecords, 1);

        }

    }

}
