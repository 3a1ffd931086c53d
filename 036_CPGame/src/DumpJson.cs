/*
 * Holds the exception's stack trace, source and message, which the crash handler serializes as
 * JSON.
 */
namespace CP.Game
{
    class DumpJson
    {
        public string StackTrace
        {
            get;
            set;
        }
        public string Source
        {
            get;
            set;
        }
        public string Message
        {
            get;
            set;
        }
    }
}
