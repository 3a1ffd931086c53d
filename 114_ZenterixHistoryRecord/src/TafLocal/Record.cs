/*
 * Jce root of the stored history: a dictionary from long keys to UserRecord, written and read at
 * tag 0. ReadFrom replaces the whole dictionary.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.HistoryRecord.TafLocal
{
    internal class Record : JceStruct
    {
        public Dictionary<long, UserRecord> vUserRecords { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vUserRecords = (Dictionary < long, UserRecord>)_is.Read(vUserRecords, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vUserRecords, 0);
        }
    }
}
