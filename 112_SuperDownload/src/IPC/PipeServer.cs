/*
 * Serves requests over a named pipe. Start runs a background loop that creates one pipe instance
 * at a time, waits for a client and passes each connected stream to HandleConnection.
 * HandleConnection runs on its own task and serves framed request/response pairs until the client
 * leaves or the shared token is cancelled. Each frame is a 4-byte big-endian length followed by a
 * serialized RequestCommand. DispatchRequest decodes it, routes on MethodName to the download or
 * limit managers, and returns a ResponseCommand that goes back framed the same way. An atomically
 * updated counter lets HaveConnected report whether any client is attached.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using SuperDownload.Logging;
using SuperDownload.Common;
using System.Buffers.Binary;
using JceSharp;

namespace SuperDownload.IPC;

class PipeServer
{
    /// <summary>
    /// Shared with the caller; cancelling it stops the accept loop and every connection loop.
    /// </summary>
    private readonly CancellationTokenSource _cts;
    private readonly string _pipeName;
    /// <summary>
    /// Upper bound on a declared request body length, checked before the buffer is grown.
    /// </summary>
    private const int MaxBufferSize = 2 * 1024 * 1024; // 2MB
    /// <summary>
    /// Number of live connections. It is changed only through Interlocked calls, because the accept
    /// task and the connection tasks run on different threads.
    /// </summary>
    private int _connectCount = 0;

    public PipeServer(string pipeName, CancellationTokenSource cts)
    {
        this._pipeName = pipeName;
        this._cts = cts;
    }

    public bool HaveConnected()
    {
        // CompareExchange with equal comparand and value is an atomic read that never changes the
        // field.
        return Interlocked.CompareExchange(ref _connectCount, 0, 0) > 0;
    }

    private void IncrementConnect()
    {
        Interlocked.Increment(ref _connectCount);
    }

    private void DecrementConnect()
    {
        Interlocked.Decrement(ref _connectCount);
    }

    public void Start()
    {
        Task.Run(async () => {
            try
            {
                while(!_cts.IsCancellationRequested)
                {
                    NamedPipeServerStream? serverStream;
                    // When the process runs as administrator, the handle comes from
                    // NamePipeHelper.CreateEveryOneAccessNamePipe. It is wrapped as an async,
                    // not-yet-connected server stream that owns the handle.
                    if (NamePipeHelper.IsUserAdministrator())
                    {
                        Logger.TryGet(LogLevel.Debug, LogAreas.SuperDownload)?.Log("IsUac, Create By Native Method");
                        var serverHandle = new Microsoft.Win32.SafeHandles.SafePipeHandle(NamePipeHelper.CreateEveryOneAccessNamePipe(_pipeName), true);
                        serverStream = new NamedPipeServerStream(PipeDirection.InOut, true, false, serverHandle);
                    }
                    else
                    {
                        Logger.TryGet(LogLevel.Debug, LogAreas.SuperDownload)?.Log("IsNotUac, Create By CSharp");
                        // Otherwise the framework builds the pipe with the maximum instance count,
                        // byte mode and async I/O, so each client can get its own instance.
                        serverStream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    }
                    
                    Logger.TryGet(LogLevel.Info, LogAreas.SuperDownload)?.Log("Created New ServerStream.");
                    try
                    {
                        // The next instance is created only after this one connects, so at most
                        // one instance waits for a client at a time.
                        await serverStream.WaitForConnectionAsync(_cts.Token);
                    }
                    catch(Exception ex)
                    {
                        Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log("Idle ServerStream Error: " + ex.Message);
                        // The unconnected stream is disposed and the exception rethrown, which
                        // ends the whole accept loop. Cancellation arrives here as
                        // OperationCanceledException and reaches the matching handler below.
                        await serverStream.DisposeAsync();
                        throw;
                    }
                    Logger.TryGet(LogLevel.Info, LogAreas.SuperDownload)?.Log("New PipeClient Connected.");
                    IncrementConnect();
                    // Not awaited: the connection runs on its own task, and the loop goes straight
                    // back to create the next instance.
                    HandleConnection(serverStream);
                    
                }
            }
            catch(OperationCanceledException)
            {
                Logger.TryGet(LogLevel.Info, LogAreas.SuperDownload)?.Log("PipeServer Start canceled");
            }
            catch(Exception ex)
            {
                Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log("PipeServer Start Unknown Error: " + ex.Message);
            }
        }, _cts.Token);

    }

    private void HandleConnection(NamedPipeServerStream serverStream)
    {
        Task.Run(async () =>
        {
            try
            {
                // The pooled buffer starts at 1024 bytes and grows through Extend. It is reused
                // for every request and response on this connection.
                using(var buffer = new PooledBytes(1024))
                {
                    while(!_cts.IsCancellationRequested)
                    {
                        // Any header read that doesn't return exactly 4 bytes throws and ends this
                        // connection. That includes 0, when the client has closed the pipe.
                        var headLen = await serverStream.ReadAsync(buffer.BufferSegment.Slice(0, 4), _cts.Token);
                        if (headLen != 4)
                            throw new InvalidOperationException($"Invalid head length, {headLen}");

                        // Big-endian, so the bytes 00 00 01 00 announce a 256-byte body.
                        var dataLength = BinaryPrimitives.ReadInt32BigEndian(buffer.BufferSegment.Slice(0, 4));
                        // The accepted range is 0 to MaxBufferSize inclusive. For example,
                        // 3,000,000 is logged, and no body read is attempted for it.
                        if (dataLength < 0 || dataLength > MaxBufferSize)
                        {
                            Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log($"Invalid data length: {dataLength}");
                            continue;
                        }

                        // The argument is the exact shortfall; e.g. a 5000-byte body with a
                        // 1024-byte buffer asks Extend for 3976 more.
                        if (buffer.BufferSegment.Count < dataLength)
                        {
                            buffer.Extend(dataLength - buffer.BufferSegment.Count);
                        }
                        int count = 0;
                        // A pipe read may return fewer bytes than asked for, so reads repeat until
                        // the whole body has arrived. A read of 0 means the client left
                        // mid-message.
                        while(count < dataLength)
                        {
                            var offset = count;
                            var readLen = await serverStream.ReadAsync(buffer.BufferSegment.Slice(count, dataLength - count), _cts.Token);
                            if (readLen == 0)
                                throw new InvalidOperationException($"Pipe closed before body completed, {count}/{dataLength}");
                            count = offset + readLen;
                        }
                        var bytes = buffer.BufferSegment.Slice(0, dataLength);
                        // Dispatch runs synchronously on this task, so each connection handles one
                        // request at a time and replies in order.
                        ResponseCommand respCmd = DispatchRequest(bytes);
                        var respData = respCmd.RespToBytes();

                        // The response needs the 4 header bytes plus its payload in the same
                        // buffer; e.g. a 2000-byte payload needs 2004.
                        if (buffer.BufferSegment.Count < respData.Length + 4)
                        {
                            buffer.Extend(respData.Length + 4 - buffer.BufferSegment.Count);
                        }

                        BinaryPrimitives.WriteInt32BigEndian(buffer.BufferSegment.Slice(0, 4), respData.Length);
                        // The payload is copied in after the 4-byte prefix so header and body go
                        // out in one write.
                        Buffer.BlockCopy(respData, 0, buffer.Buffer, 4, respData.Length);

                        await serverStream.WriteAsync(buffer.BufferSegment.Slice(0, respData.Length + 4), _cts.Token);
                    }
                }

            }
            catch(OperationCanceledException)
            {
                Logger.TryGet(LogLevel.Info, LogAreas.SuperDownload)?.Log("HandleConnection canceled");
            }
            catch(Exception ex)
            {
                Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log("HandleConnection Error: " + ex.Message);
            }
            finally
            {
                // Runs on every exit path: the stream is disposed and the count drops, balancing
                // the increment made in the accept loop.
                await serverStream.DisposeAsync();
                DecrementConnect();
            }
        }, _cts.Token);
    }

    /// <summary>
    /// Never throws. Any decode error, unknown method or manager exception becomes ErrorMessage in
    /// the response. Data stays null unless a handler set it.
    /// </summary>
    private ResponseCommand DispatchRequest(ArraySegment<byte> segment)
    {
        var rspCmd = new ResponseCommand();
        try
        {
            // The outer envelope is decoded first, then Data is decoded again as the
            // method-specific struct.
            var reader = new JceSharp.JceInputStream(segment);
            RequestCommand reqCmd = new ();
            reqCmd.ReadFrom(reader);
            var methodName = reqCmd.MethodName;
            var data = reqCmd.Data;
            // Checked before the switch, so even methods that ignore Data, such as
            // GetDownloadingInfos, need it present.
            if (data == null)
                throw new Exception("request data is null");
            switch (methodName)
            {
                case "SayHello":
                    {
                        SayHelloReq req = new SayHelloReq();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        // Handshake: the reply is the client's random key reversed in place, e.g.
                        // 01 02 03 comes back as 03 02 01.
                        Array.Reverse(req.RandomKey);
                        SayHelloRsp rspData = new SayHelloRsp
                        {
                            ReverseKey = req.RandomKey
                        };
                        rspCmd.Data = rspData.RespToBytes();
                    }
                    break;
                case "StartDownload":
                    {
                        StartDownloadReq req = new StartDownloadReq();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        var rsp = DownloadManager.Instance.StartDownload(req);
                        rspCmd.Data = rsp.RespToBytes();
                    }
                    break;
                case "GetDownloadInfo":
                    {
                        GetDownloadInfoReq req = new GetDownloadInfoReq();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        var rsp = DownloadManager.Instance.GetDownloadInfo(req);
                        rspCmd.Data = rsp.RespToBytes();
                    }
                    break;
                case "CancelDownload":
                    {
                        // Cancel, pause, record deletion and rule deletion set no Data, so a
                        // response with neither Data nor ErrorMessage signals success.
                        CancelDownloadReq req = new CancelDownloadReq();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        DownloadManager.Instance.CancelDownload(req);
                    }
                    break;
                case "PauseDownload":
                    {
                        PauseDownloadReq req = new ();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        DownloadManager.Instance.PauseDownload(req);
                    }
                    break;
                case "DeleteDownloadRecord":
                    {
                        var req = new DeleteDownloadRecordReq();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        DownloadManager.Instance.DeleteDownloadRecord(req);
                    }
                    break;
                case "CreateLimitRule":
                    {
                        CreateLimitRuleReq req = new();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        var rsp = LimitManager.Instance.CreateRule(req);
                        rspCmd.Data = rsp.RespToBytes();
                    }
                    break;
                case "DeleteLimitRule":
                    {
                        DeleteLimitRuleReq req = new ();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        LimitManager.Instance.DeleteRule(req);
                    }
                    break;
                case "GetDownloadRecord":
                    {
                        var req = new GetDownloadRecordReq();
                        req.ReadFrom(new JceSharp.JceInputStream(data));
                        var rsp = DownloadManager.Instance.GetDownloadRecord(req);
                        rspCmd.Data = rsp.RespToBytes();
                    }
                    break;
                case "GetDownloadingInfos":
                    {
                        var rsp = DownloadManager.Instance.GetDownloadingInfos();
                        rspCmd.Data = rsp.RespToBytes();
                    }
                    break;
                default:
                    // An unknown method name still gets a normal response instead of closing the
                    // pipe.
                    rspCmd.ErrorMessage = "UnSupport method: " + methodName;
                    break;
            }
        }
        catch(Exception ex)
        {
            Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log(ex.Message);
            rspCmd.ErrorMessage = ex.Message;
        }
        return rspCmd;
    }
}
