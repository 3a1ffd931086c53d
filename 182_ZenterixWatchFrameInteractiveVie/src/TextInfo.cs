using System.Collections.ObjectModel;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// One coloured piece of a text-collection message (colour, text, and a link when not empty).
    /// </summary>
    public class TextInfo
    {
        public TextInfo(string color, string text, string link = "", bool linkUnderLine = false)
        {
            this.color = color;
            this.text = text;
            this.link = link;
            this.linkUnderLine = linkUnderLine;
        }

        public string color = "";
        public string text = "";
        public string link = "";
        public bool linkUnderLine = false;
    }

    public class TextInfoCollection : ObservableCollection<TextInfo>
    {
    }
}
