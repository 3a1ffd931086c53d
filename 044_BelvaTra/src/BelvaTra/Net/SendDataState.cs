/*
 * Outcome of a send; success is zero and so the default.
 */
namespace BelvaTra.Net
{
    public enum SendDataState
    {
        success,
        failt,
        timeout,
        unconnet
    }
}
