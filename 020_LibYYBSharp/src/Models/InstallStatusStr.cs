/*
 * String constants naming install progress states. The values mix casing: Init is "INIT", the
 * group from Active to Error is lowercase, and the parse and install states are PascalCase.
 * Because ordinal comparison is case-sensitive, match the literal values rather than the field
 * names.
 */
namespace LibYYBSharp.Models
{
    public static class InstallStatusStr
    {
        public const string Init = "INIT";
        public const string Active = "active";
        public const string Waiting = "waiting";
        public const string Paused = "paused";
        public const string Complete = "complete";
        public const string Removed = "removed";
        public const string Error = "error";
        public const string BeginParse = "BeginParse";
        public const string Parsed = "Parsed";
        public const string ParseError = "ParseError";
        public const string ParseTimeout = "ParseTimeout";
        public const string NotSupportInstall = "NotSupportInstall";
        public const string BeginInstall = "BeginInstall";
        public const string Installing = "Installing";
        public const string Installed = "Installed";
        public const string InstallError = "InstallError";
    }
}
