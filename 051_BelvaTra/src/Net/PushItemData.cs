/*
 * Carries a long iUri with a byte-list payload that starts null.
 */
using System.Collections.Generic;

namespace BelvaTra.Net {
    public class PushItemData {
        public long iUri { get; set; } = 0;
        public List<byte> vData { get; set; } = null;
    }
}
