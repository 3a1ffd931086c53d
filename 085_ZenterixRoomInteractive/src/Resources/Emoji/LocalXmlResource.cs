namespace Zenterix.RoomInteractive.Resources.Emoji
{
    // The pane's embedded emoji table (XML of the built-in emoji) is not in the code: it is empty,
    // which LoadEmojiSourceFile takes as "no built-in emoji".
    internal static class LocalXmlResource
    {
        internal static string smile
        {
            get { return ""; }
        }
    }
}
