/*
 * Plain holder pairing a byte list, null until set, with two strings that default to empty.
 */
using System.Collections.Generic;

namespace Zenterix.HomePageEx2.Model
{
    public class AccompanyMaster
    {
        public List<byte> vData { get; set; }
        public string sMessage { get; set; } = "";
        public string sContext { get; set; } = "";
    }
}
