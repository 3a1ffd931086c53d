using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.LivesPage.Model
{
    /// <summary>
    /// A filter tag of the live list. TagType 2 has sub-tags; iType 3 is the accompany (guru) tag.
    /// </summary>
    public class LiveTagItem : ViewModelBase
    {
        public string TagId { get; set; } = "";
        public string TagName { get; set; } = "";
        public int TagType { get; set; }
        public int iType { get; set; }
        public List<byte> vFilterTag { get; set; } = new List<byte>();

        private string _tagShowName = "";
        public string TagShowName
        {
            get { return _tagShowName; }
            set { Set("TagShowName", ref _tagShowName, value); }
        }
    }
}
