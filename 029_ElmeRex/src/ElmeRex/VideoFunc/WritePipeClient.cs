/*
 * Sends messages to a named pipe server on the local machine. CreatePipe must be called first: it
 * opens the client stream and connects on a thread-pool thread, setting a flag once connected.
 * Outgoing objects are wrapped twice. SendToServerProtocal puts a buffer request or stop reply
 * into a ProcessToServer envelope with a sub-type code, SendToPipeProtocal wraps that in a
 * PipeProtocol with a top-level code, and Send frames the result and writes it on a pool thread.
 */
using System;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using Wup;

namespace ElmeRex.VideoFunc
{
  class WritePipeClient
  {
    private NamedPipeClientStream _pipe = null;

    internal string sPipeName { get; set; } = "636450012312287974_2610811718788501";

    bool bCanWrite = false;
    internal void CreatePipe(string sName)
    {
      try
      {
        sPipeName = sName;
        _pipe = new NamedPipeClientStream(".", sName, PipeDirection.InOut);
        if (_pipe != null)
        {
          this.StartPipeConnect();
        }
      }
      catch (Exception ex)
      { }
    }
    private void StartPipeConnect()
    {
      System.Threading.ThreadPool.QueueUserWorkItem(delegate (object state)
      {
        try
        {
          _pipe.Connect();
          bCanWrite = true;
        }
        catch (Exception ex)
        { }
      });
    }

    internal void SendToServerProtocal(object obj)
    {
      try
      {
        // Matching is on the exact runtime type. Any other type still reaches SendToPipeProtocal,
        // as a ProcessToServer whose iUri and vData were not set here.
        Type objType = obj.GetType();
        var retProcess = new QuaneRex.ProcessToServer();
        if (objType == typeof(QuaneRex.VideoBufferReq))
        {
          var Buffer = obj as QuaneRex.VideoBufferReq;
          if (Buffer == null)
            return;
          retProcess.iUri = (int)QuaneRex.kProcessToServer.kSecPackTypeVideoBufferReq;
          retProcess.vData = Wup.WupHelper.RespToBytes(Buffer).ToList();
        }
        else if (objType == typeof(QuaneRex.StopStreamBack))
        {
          retProcess.iUri = (int)QuaneRex.kProcessToServer.kSecPackTypeStopStreamBack;
          retProcess.vData = Wup.WupHelper.RespToBytes((QuaneRex.StopStreamBack)obj).ToList();
        }
        // 统一使用processtoserver 可以不用强调vdata是啥包了！
        this.SendToPipeProtocal(retProcess);
      }
      catch (Exception ex)
      {
      }
    }

    internal void SendToPipeProtocal(object obj)
    {
      try
      {
        Type objType = obj.GetType();
        var retPkt = new QuaneRex.PipeProtocol();
        if (objType == typeof(QuaneRex.ProcessToServer))
        {
          var process = obj as QuaneRex.ProcessToServer;
          if (process != null)
          {
            retPkt.iUri = (int)QuaneRex.kPipeProtocol.kPackTypeProcessToServer;
            retPkt.vData = Wup.WupHelper.RespToBytes(process).ToList();
            Send(retPkt);
          }
        }
      }
      catch (Exception ex)
      {
      }
    }

    private void Send(QuaneRex.PipeProtocol Obj)
    {
      try
      {
        if (Obj == null)
          return;
        // Send returns quietly until the background Connect has succeeded, so messages sent before
        // that are dropped.
        if (!bCanWrite)
          return;
        System.Threading.ThreadPool.QueueUserWorkItem(delegate (object state)
        {
          try
          {
            if (_pipe == null)
              return;
            var retMsg = state as QuaneRex.PipeProtocol;
            if (retMsg == null)
              return;
            var data = Wup.WupHelper.MakeupPacket(retMsg, "bb", "aa", "tRsp").Encode();
            // A frame is a 4-byte length prefix followed by the encoded packet, and the prefix
            // counts itself. For example, a 100-byte packet gets the prefix 104, and 104 bytes are
            // written.
            var newdata = new byte[data.Length + 4];

            // 包长在管道里面也要给下发来
            // 其实只是为了统一通信包的格式,也就是说只要想办法让入口函数处理通信即可！
            var size = BitConverter.GetBytes(data.Length + 4);
            Array.Copy(size, 0, newdata, 0, size.Length);
            Array.Copy(data, 0, newdata, 4, data.Length);

            // Locking the pipe stops writes from concurrent pool work items from interleaving
            // inside a frame.
            lock (_pipe)
            {
              _pipe.Write(newdata, 0, newdata.Length);
            }

          }
          catch (Exception ex)
          { }
        }, Obj);
      }
      catch (Exception ex)
      { }
    }
  }
}
