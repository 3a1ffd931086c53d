/*
 * Declares a two-value enum of error codes for the message bus pipe.
 */
using System.Collections.Concurrent;
using System.IO.Pipes;
using BelvaTra.Kit;

namespace MessageBus.Pipe
{
    public enum PipeErrorCode
    {
        PIPE_ERRORCODE_LEN,
        PIPE_ERRORCODE_PACKAGELEN,
    }
}
