/*
 * Holds one configurable extra button's settings as plain auto-properties: id starts at
 * Int32.MaxValue, and the text and dictionary fields start empty or at -1.
 */
using System;

namespace Zenterix.ExtraBoxs.Module.MoreButton
{
    public class DIYExtraBtnsData
    {
        public int id { get;  set; } = Int32.MaxValue;
        public string sEnterName { get; set; } = "";
        public int iDictType { get; set; } = -1;
        public int iDictIntID { get; set; } = -1;
        public string sDictStringID { get; set; } = "";
        public int weight { get; set; }

        public bool bShow { get;set; }
    }
}
