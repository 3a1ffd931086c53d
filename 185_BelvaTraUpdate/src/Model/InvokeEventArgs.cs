/*
 * Empty base type for invocation arguments; ProcessInvokeArgs adds a command-line string.
 */
namespace BelvaTra.Update.Model
{
    public class InvokeEventArgs
    {
        
    }
}
