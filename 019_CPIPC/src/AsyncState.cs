/*
 * Carries one pending pipe read between EndPoint callbacks: the stream, the target buffer, the
 * bytes still missing and where the next read writes.
 */
using System;
using System.IO.Pipes;

namespace CP.IPC
{
    class AsyncState
    {
        public PipeStream Pipe { get; set; }
        public Byte[] Buffer { get; set; }
        public int Len { get; set; }
        public int Offset { get; set; }
    }
}
