/*
 * Message box icon kinds, where several names alias one value.
 */
namespace BelvaTra.MsgBox
{
    public enum IconType
    {
        Information,
        Info = Information,
        Warning,
        Error,
        Warn = Warning,
        Question = Information,
        Query = Information,
        /// <summary>
        /// Follows Query (0), so it equals Warning (1).
        /// </summary>
        KeyMistake
    }
}
