using System;
using System.Collections.Generic;
using Wup.Jce;

// The applet pipe's messages that AppletClient decodes and no part holds. Their fields are not in
// the code beyond those read here; tags are numbered from 0.
namespace VelreNex.Applet
{
    public enum EMLIVECOMPANY
    {
        MLIVE_COMPANY_NONE = 0,
        MLIVE_COMPANY_POLITE = 1,
    }

    /// <summary>
    /// A push of the signalling groups relayed by the main client (kSecPackTypeNetSignal):
    /// iMsgType a NetSignalMsgType, vData the message.
    /// </summary>
    public class NetSignalMsg : JceStruct
    {
        public int iMsgType { get; set; }
        public List<byte> vData { get; set; } = new List<byte>();

        public override void ReadFrom(JceInputStream _is)
        {
            iMsgType = _is.Read(iMsgType, 0, false);
            vData = (List<byte>)_is.Read<List<byte>>(vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMsgType, 0);
            _os.Write(vData, 1);
        }
    }

    public class OnSignalled : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    public class UpdateToolWindow : JceStruct
    {
        public IntPtr toolWindow { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            toolWindow = new IntPtr(_is.Read(toolWindow.ToInt64(), 0, false));
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(toolWindow.ToInt64(), 0);
        }
    }

    public class StreamLineInfo : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    public class GetSendGiftUserRsp : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    public class SetSendGiftUserRsp : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    public class SendGiftUserChangeNotice : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    public class UnionIdInfoRsp : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}
