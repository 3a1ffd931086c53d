/*
 * Response holding one list of SearchSuggestion items at tag 0, which is serialized, read back and
 * displayed as a single field.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class GetDefaultSearchKeywordRsp : JceStruct
    {
        /// <summary>
        /// Stays null until assigned or filled by ReadFrom.
        /// </summary>
        public List<SearchSuggestion> vKeyword { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vKeyword, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.vKeyword = _is.Read<List<SearchSuggestion>>(this.vKeyword, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.vKeyword, "vKeyword");
        }
    }
}
