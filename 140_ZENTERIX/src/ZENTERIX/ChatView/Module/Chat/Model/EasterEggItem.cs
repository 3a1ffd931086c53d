/*
 * Holds three text parts, each with its own colour as a hex string. The texts start empty and
 * every colour starts as white; the class is internal.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    class EasterEggItem
    {
        public string sFirstText { get; set; } = "";
        public string sFirstColor { get; set; } = "#FFFFFF";
        public string sSecondText { get; set; } = "";
        public string sSecondColor { get; set; } = "#FFFFFF";
        public string sThirdText { get; set; } = "";
        public string sThirdColor { get; set; } = "#FFFFFF";
    }
}
