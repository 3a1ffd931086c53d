// Stand-in for the outside web process that draws the main client's pages. Web2Helper waits for
// it on a named pipe (StartProcess(false) listens on "guid.exe.111"; StartProcess(true) starts the
// real process from External\ with a fresh pipe name). This one connects as that process does,
// sends the ready message, and prints each route and message the client sends it.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using ELCrossMsg;
using Wup;
using Wup.Jce;

namespace WebPageHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var pipeName = args.Length > 0 ? args[0] : "guid.exe.111";
            try
            {
                using var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
                Console.WriteLine($"connecting to pipe {pipeName} ...");
                pipe.Connect();

                // It has no window of its own to hand over to the client's page area.
                var ready = new JceOutputStream();
                ready.Write(0L, 0);
                Send(pipe, SecPackType.kSecPackType_Ready, ready.toByteArray());
                Console.WriteLine("ready");

                var lenBuffer = new byte[4];
                while (ReadFull(pipe, lenBuffer))
                {
                    var data = new byte[BinaryPrimitives.ReadInt32BigEndian(lenBuffer)];
                    if (!ReadFull(pipe, data))
                    {
                        break;
                    }
                    Print(WupHelper.ByteToResp<CrossMsg>(data));
                }
                Console.WriteLine("pipe closed");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        private static void Print(CrossMsg msg)
        {
            var kind = (SecPackType)msg.iUri;
            var body = new JceInputStream(msg.vData?.ToArray() ?? Array.Empty<byte>());
            switch (kind)
            {
                case SecPackType.kSecPackType_GoWebRouter:
                    Console.WriteLine($"route {body.ReadString(0, false)} {body.ReadString(1, false)}");
                    break;
                case SecPackType.kSecPackType_NotifyMsg:
                    Console.WriteLine($"notify {body.ReadString(0, false)} {body.ReadString(1, false)}");
                    break;
                case SecPackType.kSecPackType_JsonRsp:
                    Console.WriteLine($"json {body.Read(0, 0, false)} {body.ReadString(1, false)} {body.ReadString(2, false)}");
                    break;
                case SecPackType.kSecPackType_WndMsg:
                    Console.WriteLine($"size {body.Read(0, 0, false)}x{body.Read(0, 1, false)}");
                    break;
                default:
                    Console.WriteLine($"{kind} {msg.vData?.Count ?? 0} bytes");
                    break;
            }
        }

        private static void Send(Stream pipe, SecPackType kind, byte[] data)
        {
            var frame = WupHelper.RespToBytes(new CrossMsg { iUri = (int)kind, vData = data.ToList() });
            var len = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(len, frame.Length);
            pipe.Write(len, 0, 4);
            pipe.Write(frame, 0, frame.Length);
            pipe.Flush();
        }

        private static bool ReadFull(Stream pipe, byte[] buffer)
        {
            int pos = 0;
            while (pos < buffer.Length)
            {
                int read = pipe.Read(buffer, pos, buffer.Length - pos);
                if (read <= 0)
                {
                    return false;
                }
                pos += read;
            }
            return true;
        }
    }
}
