using System;
using System.IO.Pipes;
using System.Text;
using Wup;

namespace ElmeRex.VideoFunc
{
  /// <summary>
  /// The player's end of the starter's WritePipeServer ("&lt;pipe&gt;2"): each frame is a 4-byte length
  /// that counts itself, then a PipeProtocol whose vData is the Base64 text of a ProcessToClient.
  /// </summary>
  class ReadPipeClient
  {
    private NamedPipeClientStream _pipe = null;

    internal string sPipeName { get; set; } = "";

    /// <summary>Raised on the reading thread with each notice the starter sends.</summary>
    internal event EventHandler<QuaneRex.ProcessToClient> EventNotice;

    internal void CreatePipe(string sName)
    {
      try
      {
        sPipeName = sName;
        _pipe = new NamedPipeClientStream(".", sName, PipeDirection.InOut);
        System.Threading.ThreadPool.QueueUserWorkItem(delegate (object state) { ReadLoop(); });
      }
      catch (Exception ex)
      { }
    }

    private void ReadLoop()
    {
      try
      {
        _pipe.Connect();
        var head = new byte[4];
        while (ReadFull(head, 4))
        {
          int iLen = BitConverter.ToInt32(head, 0);
          if (iLen < 4)
            break;
          var body = new byte[iLen - 4];
          if (!ReadFull(body, body.Length))
            break;
          var proto = WupHelper.ByteToResp<QuaneRex.PipeProtocol>(body);
          if (proto == null || proto.iUri != (int)QuaneRex.kPipeProtocol.kPackTypeProcessToClient || proto.vData == null)
            continue;
          var notice = WupHelper.ByteToResp<QuaneRex.ProcessToClient>(Convert.FromBase64String(Encoding.ASCII.GetString(proto.vData.ToArray())));
          if (notice != null)
            EventNotice?.Invoke(this, notice);
        }
      }
      catch (Exception ex)
      { }
    }

    private bool ReadFull(byte[] buf, int iCount)
    {
      int iRead = 0;
      while (iRead < iCount)
      {
        int n = _pipe.Read(buf, iRead, iCount - iRead);
        if (n <= 0)
          return false;
        iRead += n;
      }
      return true;
    }
  }
}
