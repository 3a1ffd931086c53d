using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The pattern drawn under a week-rank row, carried in a decoration of app id 3; its one field,
    /// the image url, takes tag 0.
    /// </summary>
    public sealed class WeekRankBottomPattern : JceStruct
    {
        public string sPatternUrl { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPatternUrl, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sPatternUrl = _is.Read(sPatternUrl, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(sPatternUrl, "sPatternUrl");
        }
    }
}
