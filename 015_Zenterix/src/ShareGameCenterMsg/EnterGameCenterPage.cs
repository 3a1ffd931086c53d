/*
 * Carries a page type and a string-to-string map of extra parameters under tags 0 and 1.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ShareGameCenterMsg
{ 
	public class EnterGameCenterPage : JceStruct
    {
        public EnterGameCenterPage() { }
        public int PageType { get; set; }
        /// <summary>
        /// Starts as an empty map, and ReadFrom passes it as the fallback, so a fresh instance read
        /// from a stream without tag 1 still holds an empty map.
        /// </summary>
        public Dictionary<string, string> ExtraParams { get; set; } = new Dictionary<string, string> { };

        public override void ReadFrom(JceInputStream ins)
        {
            PageType = ins.Read(PageType, 0, false);
            ExtraParams = (Dictionary<string,string>)ins.Read<Dictionary<string,string>>(ExtraParams, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(PageType, 0);
            ous.Write(ExtraParams, 1);
        }
    }
}
