/*
 * Carries the search text, which starts as an empty string.
 */
namespace MsgBus.LocalComm
{
    public class SearchPage
    {
        public string sSearch { get; set; } = "";
    }
}
