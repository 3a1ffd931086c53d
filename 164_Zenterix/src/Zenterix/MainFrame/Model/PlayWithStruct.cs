/*
 * A plain model holding a display name, empty by default, and an integer.
 */
namespace Zenterix.MainFrame.Model
{
    public class PlayWithStruct
    {
        public string sDisplayName { get; set; } = "";

        public int iDisplay { get; set; }
    }
}
