/*
 * Jce-serialized history of one user: lUid at tag 0 and the per-day records at tag 1. The records
 * are held in an ObservableCollection so that a bound view can follow additions.
 */
using Wup.Jce;
using System.Collections.ObjectModel;

namespace Zenterix.HistoryRecord.TafLocal
{
    internal class UserRecord : JceStruct
    {
        public long lUid { get; set; }

        public ObservableCollection<DayRecord> vDayRecords { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(lUid, 0, false);
            this.vDayRecords = (ObservableCollection<DayRecord>)_is.Read(vDayRecords, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(vDayRecords, 1);
        }
    }
}
