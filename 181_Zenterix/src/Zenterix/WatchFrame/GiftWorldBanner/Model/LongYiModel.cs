/*
 * Plain data holders for banner entries, each pairing text pieces with their own foreground
 * brushes, plus lookup records that carry the per-level text and colours used to fill them. The
 * DataType values let a consumer tell the entry kinds apart: the guard model sets 2, the
 * noble-enter model 4 and the guard-enter model 5 in their constructors. Every constructor sets
 * its strings to empty text and its brushes to a shared WPF brush, so bindings start with usable
 * values. NobleEffectModel is the one the noble effect view model builds from a push notice and
 * the effect layout then displays.
 */
using System.Windows;
using System.Windows.Media;

namespace Zenterix.WatchFrame.GiftWorldBanner.Model
{
    public partial class NobleModel
    {
        /// <summary>
        /// 类型 1为贵族
        /// </summary>
        public int DataType { get; set; }
        public int NobleLevel { get; set; }
        public string UserNick { get; set; }
        public SolidColorBrush UserNickFore { get; set; }
        public string PNick { get; set; }
        public SolidColorBrush PNickFore { get; set; }
        public string NobleText { get; set; }
        public SolidColorBrush NobleTextFore { get; set; }
        /// <summary>
        /// DataType is not assigned here, so it holds 0 until a caller sets it.
        /// </summary>
        public NobleModel()
        {
            UserNick = "";
            UserNickFore = Brushes.Black;
            PNick = "";
            PNickFore = Brushes.Black;
            NobleText = "";
            NobleTextFore = Brushes.Black;
        }
    }

    public partial class GuardModel
    {
        /// <summary>
        /// 类型 2为守护
        /// </summary>
        public int DataType { get; set; }        
        public int GuardLevel { get; set; }
        public SolidColorBrush UserNickFore { get; set; }

        public string UserNick { get; set; }
        public string PNick { get; set; }
        public SolidColorBrush PNickFore { get; set; }
        public int Duration { get; set; }
        public SolidColorBrush DurationFore { get; set; }

        /// <summary>
        /// Duration has no default and stays 0 until set, while its brush starts black like the
        /// others.
        /// </summary>
        public GuardModel()
        {
            DataType = 2;
            UserNick = "";
            UserNickFore = Brushes.Black;            
            PNick = "";
            PNickFore = Brushes.Black;            
            DurationFore = Brushes.Black;
        }
    }

    public partial class NobleEnterModel
    {
        /// <summary>
        /// 类型 4为贵族进入
        /// </summary>
        public int DataType { get; set; }
        public int NobleLevel { get; set; }
        public SolidColorBrush UserNickFore { get; set; }
        public string UserNick { get; set; }
        public string MountText { get; set; }
        public SolidColorBrush MountTextFore { get; set; }

        public NobleEnterModel()
        {
            DataType = 4;
            UserNick = "";
            UserNickFore = Brushes.Black;
            MountText = "";
            MountTextFore = Brushes.Black;
        }
    }

    public class GuardEnterModel
    {
        /// <summary>
        /// 类型 5为守护进入
        /// </summary>
        public int DataType { get; set; }
        public int GuardLevel { get; set; }
        public SolidColorBrush UserNickFore { get; set; }

        public string UserNick { get; set; }
        public string GuardText { get;  set; }
        public SolidColorBrush GuardTextFore { get; set; }

        /// <summary>
        /// Unlike the other models, this one presets a fixed entry message, and its text brush is
        /// white rather than black.
        /// </summary>
        public GuardEnterModel()
        {
            DataType = 5;
            UserNick = "";
            UserNickFore = Brushes.Black;
            GuardText = "守护 进入直播间！";
            GuardTextFore = Brushes.White;
        }
    }

    /// <summary>
    /// Lookup record with public fields holding a level's text and the brushes for the nick, the
    /// other nick and a tag.
    /// </summary>
    public class NobleDef
    {
        public string NobleText;
        public SolidColorBrush UserNickFore;
        public SolidColorBrush PNickFore;
        public SolidColorBrush TagFore;
    }

    /// <summary>
    /// Colour set for a guard entry: nick, other nick and duration brushes.
    /// </summary>
    public class GuardDef
    {
        public SolidColorBrush UserNickFore;
        public SolidColorBrush PNickFore;
        public SolidColorBrush DurationFore;
    }

    /// <summary>
    /// Lookup record for a noble entering: mount text plus nick and tag brushes.
    /// </summary>
    public class NobleEnterDef
    {
        public string MountText;
        public SolidColorBrush UserNickFore;
        public SolidColorBrush TagFore;
    }


    /// <summary>
    /// Filled by NobleEffectViewModel.AddNobleEffectModel and consumed by
    /// NobleEffectLayout.UpdateUI, which uses NobleLevel to choose the frames, background and show
    /// time.
    /// </summary>
    public class NobleEffectModel
    {
        public int NobleLevel { get; set; }

        public string UserNick { get; set; }

        public string NobleText { get; set; }

        public SolidColorBrush TextStroke { get; set; }

        /// <summary>
        /// TextStroke stays black when the view model finds no colour entry for the level, because
        /// it only overwrites the stroke on a hit.
        /// </summary>
        public NobleEffectModel()
        {
            UserNick = "";
            NobleText = "";
            TextStroke = Brushes.Black;
        }
    }

    /// <summary>
    /// Values for NobleEffectViewModel.NobleNameDef, keyed by level 1 to 6; the shown code copies
    /// StokeFore into NobleEffectModel.TextStroke.
    /// </summary>
    public class NobleEffectDef
    {
        public string NobleName;

        public SolidColorBrush StokeFore;
    }
}
