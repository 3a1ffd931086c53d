/*
 * Treats two RecordItems as equal when their lPid values match, ignoring every other field. The
 * hash uses lPid alone so that it stays consistent with Equals.
 */
using System.Collections.Generic;

namespace Zenterix.HistoryRecord.TafLocal
{
    internal class RecordItemEqualityComparer : IEqualityComparer<RecordItem>
    {
        public bool Equals(RecordItem x, RecordItem y)
        {
            return x.lPid == y.lPid;
        }
        public int GetHashCode(RecordItem obj)
        {
            return obj.lPid.GetHashCode();
        }
    }
}
