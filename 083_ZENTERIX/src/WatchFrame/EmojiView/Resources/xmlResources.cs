namespace Zenterix.WatchFrame.EmojiView.Resources
{
    // The panel's embedded resources. The smile table (XML of the built-in emoji) is not in the code: it is empty,
    // which loadEmojiSourceFile takes as "no built-in emoji".
    internal static class xmlResources
    {
        internal static string smile
        {
            get { return ""; }
        }
    }
}
