/*
 * Data holder for one line of highlighted text: the plain text, its styled segments as a
 * TextInfoCollection in the form ColorTextLabel renders, and the word type and ids passed in with
 * it.
 */
using DaldeVio.Module.Search.UI;

namespace DaldeVio.Module.Search.Model
{
    public class ColorTextModel
    {
        public string text { get; set; } = "";
        public TextInfoCollection textInfoCollection { get; set; } = new TextInfoCollection();
        public int iWordType { get; set; } = 0;                                                 // 传入的iWordType
        public long lId { get; set; } = 0;                                                            // 传入的ID
        public long lPid { get; set; } = 0;                                                           // 传入的PID
    }
}
