/*
 * Client end of a pipe: wraps a PipeClient and keeps its own connected flag. The flag is set by
 * the connected callback and cleared on timeout or Close. Each received payload is unpacked from a
 * SecBusiness before being raised as EventReadData. The constructor only wires the callbacks, so
 * nothing connects until Connect is called.
 */
using OblaRa;
using System;
using Wup;
using Zenterix.IPC;

namespace EvneVik.WebView.Pipe;

public class ClientPipe : BasicPipe
{
    private readonly PipeClient _mPipeClient = new PipeClient();
    private readonly string _pipeName;
    private bool _mIsConnected = false;

    public ClientPipe(string serverName, string pipeName)
    {
        _pipeName = pipeName;

        _mPipeClient.EventConnected += OnHandlePipeConnected;
        _mPipeClient.EventTimeout += OnHandlePipeTimeout;
        _mPipeClient.EventBusiness += OnHandlePipeReadData;
    }

    private void OnHandlePipeConnected(object? sender, EventArgs args)
    {
        _mIsConnected = true;
        OnPipeConnected(sender!, args);
    }

    private void OnHandlePipeTimeout(object? sender, EventArgs args)
    {
        _mIsConnected = false;
        // A timeout closes the client before the pipe is reported closed.
        _mPipeClient.close();

        OnClosePipe(sender!, args);
    }

    private void OnHandlePipeReadData(object? sender, RecvArgs? args)
    {
        try
        {
            // A payload that fails to decode, or that has no vData, is logged and dropped without
            // closing the pipe.
            var secBusiness = WupHelper.ByteToResp<SecBusiness?>(args!.vData);
            var pipeDataArgs = new PipeDataReadEventArgs { DataBytes = secBusiness!.vData!.ToArray() };
            OnReadPipeData(sender!, pipeDataArgs);
        }
        catch (Exception ex)
        {
            Logging.Exception($"EventBusiness Handle Failed! exception=>{ex}");
        }
    }

    public void Connect()
    {
        _mPipeClient.Connect(_pipeName);
    }

    protected override void SendNotify(SecBusiness req)
    {
        _mPipeClient.Send(req);
    }

    public void Close()
    {
        _mIsConnected = false;
        _mPipeClient.close();
    }

    protected override bool IsPipeConnected()
    {
        return _mIsConnected;
    }
}
