/*
 * Invocation arguments that carry a single arguments string for a process.
 */
namespace BelvaTra.Update.Model
{
    public class ProcessInvokeArgs : InvokeEventArgs
    {
        public string Arguments { get; set; }
    }
}
