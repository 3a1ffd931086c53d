/*
 * Base for the two pipe endpoints. Outgoing bytes are wrapped in a SecBusiness and handed to the
 * subclass's SendNotify. Subclasses raise the data, connect and close events from their transport
 * callbacks through the protected On methods, and IsConnected defers to the subclass.
 */
using OblaRa;
using System;
using System.Collections.Generic;

namespace EvneVik.WebView.Pipe;

public abstract class BasicPipe
{
    public class PipeDataReadEventArgs : EventArgs
    {
        public byte[]? DataBytes { get; set; }

        public PipeDataReadEventArgs()
        {
        }
    }

    public delegate void ReadPipeDataEventDelegate(object sender, PipeDataReadEventArgs args);

    public delegate void PipeConnectEventDelegate(object sender, EventArgs e);

    public delegate void PipeClosedEventDelegate(object sender, EventArgs e);

    public bool IsConnected => IsPipeConnected();

    public event ReadPipeDataEventDelegate? EventReadData;

    public event PipeConnectEventDelegate? EventPipeConnect;

    public event PipeClosedEventDelegate? EventPipeClosed;

    public void WriteByteArray(byte[] contents)
    {
        // The bytes are copied into the list carried as vData.
        var secBusiness = new SecBusiness() { vData = new List<byte>(contents) };
        SendNotify(secBusiness);
    }

    protected void OnReadPipeData(object sender, PipeDataReadEventArgs args)
    {
        try
        {
            // An exception thrown by any subscriber is logged and reported as a pipe closure
            // through EventPipeClosed.
            EventReadData?.Invoke(sender, args);
        }
        catch (Exception ex)
        {
            Logging.Exception($"Read Pipe Data Failed! dataLen=>{args?.DataBytes?.Length}, exception=>{ex}");
            OnClosePipe(this);
        }
    }

    protected void OnClosePipe(object sender, EventArgs? args = null)
    {
        Logging.Info("Pipe Closed!");
        // args is null when the caller gives none, and subscribers receive it unchanged.
        EventPipeClosed?.Invoke(sender, args!);
    }

    protected void OnPipeConnected(object sender, EventArgs args)
    {
        Logging.Info("Pipe Connected!");
        EventPipeConnect?.Invoke(sender, args);
    }

    protected abstract void SendNotify(SecBusiness notifyContent);

    protected abstract bool IsPipeConnected();
}
