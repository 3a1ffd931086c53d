/*
 * Holds a game type's display name and its integer type value.
 */
namespace Zenterix.Subscribe.ViewModel
{
    public class GameTypeItem
    {
        public string sGameTypeName { get; set; }
        public int iGameType { get; set; }
    }
}
