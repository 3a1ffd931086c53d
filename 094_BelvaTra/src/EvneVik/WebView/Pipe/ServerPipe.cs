/*
 * Server end of a pipe. The constructor wires the PipeServer callbacks and creates the named pipe
 * at once, so the endpoint is set up as soon as it exists. It counts as connected only while both
 * its read and write sides are connected, and a timeout is reported directly as a pipe closure.
 */
using OblaRa;
using System;
using Wup;
using Zenterix.IPC;

namespace EvneVik.WebView.Pipe;

public class ServerPipe : BasicPipe
{
    private readonly PipeServer _mPipeServer = new PipeServer();

    public ServerPipe(string pipeName, int unUsed)
    {
        _mPipeServer.EventConnected += OnPipeConnected;
        _mPipeServer.EventTimeout += OnClosePipe;
        _mPipeServer.EventBusiness += OnHandlePipeReadData;

        StartPipe(pipeName);
    }

    private void OnHandlePipeReadData(object? sender, RecvArgs? args)
    {
        try
        {
            // Unpacked the same way as on the client side; failures are logged and the message
            // dropped.
            var secBusiness = WupHelper.ByteToResp<SecBusiness?>(args!.vData);
            var pipeDataArgs = new PipeDataReadEventArgs { DataBytes = secBusiness!.vData!.ToArray() };
            OnReadPipeData(sender!, pipeDataArgs);
        }
        catch (Exception ex)
        {
            Logging.Exception($"EventBusiness Handle Failed! exception=>{ex}");
        }
    }

    protected override void SendNotify(SecBusiness req)
    {
        _mPipeServer.Send(req);
    }

    protected override bool IsPipeConnected()
    {
        return _mPipeServer.bReadConnected && _mPipeServer.bWriteConnected;
    }

    private void StartPipe(string pipeName)
    {
        _mPipeServer.CreatePipe(pipeName);
    }

    public void Close()
    {
        _mPipeServer.ClosePipe();
    }
}
