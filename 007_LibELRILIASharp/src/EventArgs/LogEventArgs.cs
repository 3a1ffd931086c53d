/*
 * Wraps one log text in an EventArgs so it can be raised through a standard event.
 */
namespace LibELRILIASharp.EventArgs;

public class LogEventArgs(string log) : System.EventArgs
{
   public string Log { get; } = log;
}
