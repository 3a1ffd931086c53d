/*
 * Sends framed request and reply messages to a separate download server process over a local named
 * pipe, and starts that process when it is not running. Each call first checks the server's named
 * mutex, then takes an idle pipe from a small shared queue or opens a new one; a reused pipe must
 * pass a SayHello handshake in which the server returns a random key reversed. A frame is a 4-byte
 * big-endian length followed by a serialized RequestCommand, and the reply has the same layout
 * around a ResponseCommand. After a successful exchange the pipe returns to a queue of at most
 * five; after an exception it is disposed. The sync and async paths mirror each other.
 */
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using JceSharp;
using SuperDownloadCaller.Common;
using SuperDownloadCaller.Models;

namespace SuperDownloadCaller.IPC
{
    internal class PipeClient : IDisposable
    {
        /// <summary>
        /// Upper bound on the length a reply header may declare, 2 * 1024 * 1024 = 2,097,152 bytes;
        /// a larger header is rejected before the buffer grows.
        /// </summary>
        private const int MaxBufferSize = 2 * 1024 * 1024;

        private readonly string _logPath;
        private readonly ZenterixUserId _zenterixUserId;
        private readonly bool _isDev;
        /// <summary>
        /// May be null when Main was built without a logger, which is why every log call uses ?.
        /// </summary>
        private readonly ILogger _logger;
        /// <summary>
        /// The most idle connections kept in _sIdlePipes; a sixth finished pipe is disposed instead
        /// of cached.
        /// </summary>
        private const int RetainPipeCount = 5;
        /// <summary>
        /// Connected pipes whose last exchange completed, so their streams sit between frames.
        /// Every access happens under a lock on this queue because concurrent requests dequeue and
        /// enqueue pipes; a dequeued pipe belongs to one caller until it is cached again or
        /// disposed.
        /// </summary>
        private readonly Queue<NamedPipeClientStream> _sIdlePipes = new();
        /// <summary>
        /// Set by Dispose so that later calls return early.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Only stores the settings that are handed to the server on launch; no connection is made
        /// until the first request.
        /// </summary>
        public PipeClient(bool isDev, string logPath, ZenterixUserId zenterixUserId, ILogger logger)
        {
            _isDev = isDev;
            _logPath = logPath;
            _zenterixUserId = zenterixUserId;
            _logger = logger;
        }

        /// <summary>
        /// Creating the named mutex without taking ownership reports createNew as false when
        /// another process already has it, which is read as the server being up. The handle is
        /// closed on return, so a mutex this call created is not kept open.
        /// </summary>
        private bool IsServerRunning()
        {
            using Mutex serverMutex = new(false, IpcProtocol.SMutexName, out var createNew);
            return !createNew;
        }

        /// <summary>
        /// Launches the server executable from the directory of this assembly and does not wait for
        /// it to start; the following pipe connect, with its 15-second timeout, waits for the
        /// server to open the pipe.
        /// </summary>
        private void StartServer()
        {
            StartParams startParams = new()
            {
                IsDev = _isDev,
                LogPath = _logPath,
                MutexName = IpcProtocol.SMutexName,
                PipeName = IpcProtocol.SPipeName,
                Uid = _zenterixUserId.Uid,
                Guid = _zenterixUserId.Guid,
                Token = _zenterixUserId.Token,
                TokenType = _zenterixUserId.TokenType,
                ZenterixUa = _zenterixUserId.ZenterixUa,
                DeviceInfo = _zenterixUserId.DeviceInfo,
                QiMeiId = _zenterixUserId.QiMeiId
            };
            // StartParams is serialized with WupHelper and then Base64-encoded; Base64 has no
            // spaces or quotes, so the binary payload arrives as a single command-line argument.
            var args = Convert.ToBase64String(WupHelper.RespToBytes(startParams));
            var location = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location!)!,
                IpcProtocol.ServerExeName);
            Process.Start(new ProcessStartInfo
            {
                FileName = location,
                UseShellExecute = true,
                Arguments = args
            });
        }

        /// <summary>
        /// Returns a pipe ready for one request: a cached pipe that passes the handshake, or else a
        /// fresh connection.
        /// </summary>
        private async Task<NamedPipeClientStream> ConnectedPipeAsync()
        {
            if (!IsServerRunning())
            {
                _logger?.LogDebug("Server not running.");
                // Cached pipes belong to a server that no longer holds the mutex, so they are
                // dropped before a new server is started.
                lock (_sIdlePipes)
                {
                    foreach (NamedPipeClientStream namedPipeClientStream in _sIdlePipes)
                    {
                        namedPipeClientStream.Dispose();
                    }

                    _sIdlePipes.Clear();
                }

                _logger?.LogDebug("Start server.");
                StartServer();
            }

            NamedPipeClientStream? connectedPipe = null;
            lock (_sIdlePipes)
            {
                // Only one cached pipe is tried per call; if its handshake fails, the method falls
                // through to a new connection.
                if (_sIdlePipes.TryDequeue(out var namedPipeClientStream))
                {
                    connectedPipe = namedPipeClientStream;
                }
            }

            if (connectedPipe != null)
            {
                _logger?.LogDebug("Use Cached Connected Pipe.");
                // PipeOkAsync disposes the pipe when the handshake throws, so a broken pipe is not
                // returned here.
                if (await PipeOkAsync(connectedPipe))
                {
                    _logger?.LogDebug("Connected Pipe Ok.");
                    return connectedPipe;
                }
            }

            NamedPipeClientStream client = new(
                ".",
                IpcProtocol.SPipeName,
                PipeDirection.InOut,
                PipeOptions.Asynchronous
            );

            // Waits up to 15000 ms for the server to accept; on timeout ConnectAsync throws
            // TimeoutException, which reaches the caller.
            await client.ConnectAsync(15000);
            _logger?.LogDebug("Create PipeClientStream.");
            return client;
        }

        /// <summary>
        /// Blocking twin of ConnectedPipeAsync with the same order of checks but no logging; the
        /// pipe is still opened with PipeOptions.Asynchronous.
        /// </summary>
        private NamedPipeClientStream ConnectedPipe()
        {
            if (!IsServerRunning())
            {
                lock (_sIdlePipes)
                {
                    foreach (NamedPipeClientStream namedPipeClientStream in _sIdlePipes)
                    {
                        namedPipeClientStream.Dispose();
                    }

                    _sIdlePipes.Clear();
                }

                StartServer();
            }

            NamedPipeClientStream? connectedPipe = null;
            lock (_sIdlePipes)
            {
                if (_sIdlePipes.TryDequeue(out var namedPipeClientStream))
                {
                    connectedPipe = namedPipeClientStream;
                }
            }

            if (connectedPipe != null)
            {
                if (PipeOk(connectedPipe))
                {
                    return connectedPipe;
                }
            }

            NamedPipeClientStream client = new(
                ".",
                IpcProtocol.SPipeName,
                PipeDirection.InOut,
                PipeOptions.Asynchronous
            );

            client.Connect(15000);
            return client;
        }

        /// <summary>
        /// Writes one request frame and reads one reply frame on the same pipe. Example: a 10-byte
        /// serialized request goes out as 14 bytes, 00 00 00 0A followed by the payload; a reply
        /// header of 100 is larger than the 14-byte segment, so Extend is called with 86 before the
        /// body is read in from offset 0, overwriting the header bytes.
        /// </summary>
        private ResponseCommand RequestInner(NamedPipeClientStream pipeClient, RequestCommand requestCommand)
        {
            var reqBytes = WupHelper.RespToBytes(requestCommand);
            PooledBytes buffer = new(reqBytes.Length + 4);
            BinaryPrimitives.WriteInt32BigEndian(buffer.BufferSegment.Slice(0, 4), reqBytes.Length);
            Buffer.BlockCopy(reqBytes, 0, buffer.Buffer, 4, reqBytes.Length);
            pipeClient.Write(buffer.BufferSegment.Slice(0, reqBytes.Length + 4));
            // Blocks until the server has read every written byte, and only then waits for the
            // reply.
            pipeClient.WaitForPipeDrain();
            // 读取四个字节作为头部长度
            if (pipeClient.Read(buffer.BufferSegment.Slice(0, 4)) != 4)
            {
                throw new InvalidOperationException("Invalid head length");
            }

            int dataLength = BinaryPrimitives.ReadInt32BigEndian(buffer.BufferSegment.Slice(0, 4));
            // Lengths below 4 or above MaxBufferSize are rejected, so a corrupt header cannot
            // force a huge buffer.
            if (dataLength < 4 || dataLength > MaxBufferSize)
            {
                throw new InvalidOperationException($"Invalid receive length: {dataLength}");
            }

            // 扩展 Buffer 大小
            if (buffer.BufferSegment.Count < dataLength)
            {
                buffer.Extend(dataLength - buffer.BufferSegment.Count);
            }

            // The body may arrive over several reads, so the loop keeps filling from offset
            // completed until dataLength bytes are in; a zero-byte read means the server closed
            // the pipe in the middle of the frame.
            int completed = 0;
            while (completed < dataLength)
            {
                int read = pipeClient.Read(buffer.BufferSegment.Slice(completed, dataLength - completed));
                if (read == 0)
                {
                    throw new EndOfStreamException("Pipe closed before full frame was received");
                }

                completed += read;
            }

            // Only the first dataLength bytes are decoded, because the segment can be longer than
            // the reply when the request was larger.
            return WupHelper.ByteToResp<ResponseCommand>(buffer.BufferSegment.Slice(0, dataLength));
        }

        /// <summary>
        /// Puts a pipe whose exchange has finished back in the idle queue, or disposes it when
        /// RetainPipeCount pipes are already queued. Callers invoke it only after a complete reply
        /// has been read, so queued pipes sit between frames.
        /// </summary>
        private void CacheOrClosePipe(NamedPipeClientStream pipeClient)
        {
            lock (_sIdlePipes)
            {
                if (_sIdlePipes.Count < RetainPipeCount)
                {
                    _sIdlePipes.Enqueue(pipeClient);
                    return;
                }

                pipeClient.Dispose();
            }
        }

        /// <summary>
        /// Async form of RequestInner with the same framing. It does not wait for pipe drain after
        /// writing, and it rejects only lengths below 0 rather than below 4, so an empty reply body
        /// is accepted.
        /// </summary>
        private async Task<ResponseCommand> RequestInnerAsync(NamedPipeClientStream pipeClient,
            RequestCommand requestCommand)
        {
            var reqBytes = WupHelper.RespToBytes(requestCommand);
            PooledBytes buffer = new(reqBytes.Length + 4);
            BinaryPrimitives.WriteInt32BigEndian(buffer.BufferSegment.Slice(0, 4), reqBytes.Length);
            Buffer.BlockCopy(reqBytes, 0, buffer.Buffer, 4, reqBytes.Length);

            await pipeClient.WriteAsync(buffer.BufferSegment.Slice(0, reqBytes.Length + 4));

            // 读取四个字节作为头部长度
            int headLength = await pipeClient.ReadAsync(buffer.BufferSegment.Slice(0, 4));
            if (headLength != 4)
            {
                throw new InvalidOperationException($"Invalid head length, {headLength}");
            }

            int dataLength = BinaryPrimitives.ReadInt32BigEndian(buffer.BufferSegment.Slice(0, 4));
            if (dataLength < 0 || dataLength > MaxBufferSize)
            {
                throw new InvalidOperationException($"Invalid receive length: {dataLength}");
            }

            // 扩展 Buffer 大小
            if (buffer.BufferSegment.Count < dataLength)
            {
                buffer.Extend(dataLength - buffer.BufferSegment.Count);
            }

            int completed = 0;
            while (completed < dataLength)
            {
                // A read returning 0 means end of stream, so a closed pipe mid-frame aborts the
                // request.
                int read = await pipeClient.ReadAsync(buffer.BufferSegment.Slice(completed, dataLength - completed));
                if (read == 0)
                {
                    throw new EndOfStreamException("Pipe closed before full frame was received");
                }

                completed += read;
            }

            return WupHelper.ByteToResp<ResponseCommand>(buffer.BufferSegment.Slice(0, dataLength));
        }

        /// <summary>
        /// Runs one request on a cached or new pipe. On success the pipe is cached for reuse; on an
        /// exception it is disposed, because a half-finished exchange leaves the stream in the
        /// middle of a frame, and the error is logged and rethrown unchanged.
        /// </summary>
        public async Task<ResponseCommand> RequestAsync(RequestCommand requestCommand)
        {
            var pipeClient = await ConnectedPipeAsync();
            try
            {
                var t = await RequestInnerAsync(pipeClient, requestCommand);
                CacheOrClosePipe(pipeClient);
                return t;
            }
            catch (Exception e)
            {
                await pipeClient.DisposeAsync();
                _logger?.LogError("RequestAsync Error: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Blocking counterpart of RequestAsync; on failure it disposes the pipe and rethrows
        /// without logging.
        /// </summary>
        public ResponseCommand Request(RequestCommand requestCommand)
        {
            var pipeClient = ConnectedPipe();
            try
            {
                var t = RequestInner(pipeClient, requestCommand);
                CacheOrClosePipe(pipeClient);
                return t;
            }
            catch (Exception)
            {
                pipeClient.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Returns 16 bytes from the cryptographic random generator, so each handshake expects a
        /// fresh value that an earlier reply cannot match.
        /// </summary>
        private static byte[] GenerateSayHelloKey()
        {
            byte[] randomKey = new byte[16];
            RandomNumberGenerator.Fill(randomKey);
            return randomKey;
        }

        /// <summary>
        /// Reverses the server's bytes in place and compares them with the key that was sent.
        /// Example: sending 01 02 … 10 passes only if the server returns 10 … 02 01. A null
        /// ReverseKey makes Array.Reverse throw, and the PipeOk callers catch that and return
        /// false.
        /// </summary>
        private static bool CheckSayHelloKey(byte[] randomKey, byte[] reverseKey)
        {
            Array.Reverse(reverseKey);
            return randomKey.SequenceEqual(reverseKey);
        }

        /// <summary>
        /// Probes a cached pipe with a full SayHello round trip through RequestInnerAsync; any
        /// exception, such as a server that closed its end, disposes the pipe and yields false.
        /// </summary>
        private async ValueTask<bool> PipeOkAsync(NamedPipeClientStream pipeClient)
        {
            try
            {
                byte[] randomKey = GenerateSayHelloKey();
                var requestCommand = SayHelloCommand(randomKey);

                var responseCommand = await RequestInnerAsync(pipeClient, requestCommand);
                var sayHelloRsp = WupHelper.ByteToResp<SayHelloRsp>(responseCommand.Data);
                return CheckSayHelloKey(randomKey, sayHelloRsp.ReverseKey);
            }
            catch
            {
                await pipeClient.DisposeAsync();
                return false;
            }
        }

        /// <summary>
        /// Blocking counterpart of PipeOkAsync, built on RequestInner.
        /// </summary>
        private bool PipeOk(NamedPipeClientStream pipeClient)
        {
            try
            {
                byte[] randomKey = GenerateSayHelloKey();
                var requestCommand = SayHelloCommand(randomKey);

                var responseCommand = RequestInner(pipeClient, requestCommand);
                var sayHelloRsp = WupHelper.ByteToResp<SayHelloRsp>(responseCommand.Data);
                return CheckSayHelloKey(randomKey, sayHelloRsp.ReverseKey);
            }
            catch
            {
                pipeClient.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Wraps the random key in a SayHelloReq and sends it under the SayHello method name in the
        /// same envelope as any other request.
        /// </summary>
        private RequestCommand SayHelloCommand(byte[] randomKey)
        {
            SayHelloReq sayHelloReq = new()
            {
                RandomKey = randomKey
            };
            return new RequestCommand
            {
                MethodName = IpcProtocol.SayHello,
                Data = WupHelper.RespToBytes(sayHelloReq)
            };
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Disposes only the pipes sitting in the idle queue; a pipe held by a request in flight is
        /// outside the queue at that moment.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing || _disposed)
            {
                return;
            }

            _disposed = true;
            lock (_sIdlePipes)
            {
                foreach (NamedPipeClientStream namedPipeClientStream in _sIdlePipes)
                {
                    namedPipeClientStream.Dispose();
                }

                _sIdlePipes.Clear();
            }
        }
    }
}
