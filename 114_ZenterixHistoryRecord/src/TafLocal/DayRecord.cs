/*
 * Jce-serialized day of history: sDate at tag 0 and its RecordItems at tag 1, both read as
 * optional. The tags in ReadFrom and WriteTo must stay the same.
 */
using Wup.Jce;
using System.Collections.ObjectModel;

namespace Zenterix.HistoryRecord.TafLocal
{
    internal class DayRecord : JceStruct
    {
        public string sDate { get; set; }

        public ObservableCollection<RecordItem> vRecords { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sDate = _is.Read(sDate, 0, false);
            this.vRecords = (ObservableCollection<RecordItem>)_is.Read(vRecords, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDate, 0, false);
            _os.Write(vRecords, 1);
        }
    }
}
