/*
 * Holds the settings of a shortcut as plain settable properties with no logic of its own, so every
 * value stays as the caller set it.
 */
namespace BelvaTra.Tools
{
    public class ShortcutInfo
    {
        public const int SW_SHOWNORMAL = 1;
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_SHOWMINNOACTIVE = 4;

        public string TargetPath { get; set; }

        public string IconLocation { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Nullable, so a shortcut can carry no key at all, distinct from any numeric key value.
        /// </summary>
        public short? ShortCutKey { get; set; }

        /// <summary>
        /// A new instance starts with a show mode of 1 (SW_SHOWNORMAL) until a caller assigns
        /// another.
        /// </summary>
        public int ShowCmd { get; set; } = SW_SHOWNORMAL;

    }
}
