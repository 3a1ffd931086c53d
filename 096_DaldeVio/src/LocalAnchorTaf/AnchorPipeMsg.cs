using System.Collections.Generic;
using Wup.Jce;

namespace LocalAnchorTaf
{
    /// <summary>
    /// Envelope of every message on the pipe to ZenterixAnchor.exe: sSecPck is the full type name
    /// of the message whose Jce bytes are in vData.
    /// </summary>
    public class PipeProtocal : JceStruct
    {
        public string sSecPck { get; set; } = "";
        public List<byte> vData { get; set; } = new List<byte>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sSecPck, 0);
            _os.Write(this.vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sSecPck = _is.Read(this.sSecPck, 0, false);
            this.vData = _is.Read(this.vData, 1, false);
        }
    }

    /// <summary>
    /// Launch arguments of ZenterixAnchor.exe, passed as Base64 of their Jce bytes.
    /// </summary>
    public class StartArgs : JceStruct
    {
        public int iTokenType { get; set; }
        public string sToken { get; set; } = "";
        public string sPipe { get; set; } = "";
        public long lUid { get; set; }
        public string sUa { get; set; } = "";
        public string sOnceToken { get; set; } = "";
        public string sSignalType { get; set; } = "";
        public long hHost { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Scale { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public bool Show { get; set; }
        public int iSkin { get; set; }
        public string sGameCenterPipeName { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTokenType, 0);
            _os.Write(this.sToken, 1);
            _os.Write(this.sPipe, 2);
            _os.Write(this.lUid, 3);
            _os.Write(this.sUa, 4);
            _os.Write(this.sOnceToken, 5);
            _os.Write(this.sSignalType, 6);
            _os.Write(this.hHost, 7);
            _os.Write(this.Width, 8);
            _os.Write(this.Height, 9);
            _os.Write(this.Scale, 10);
            _os.Write(this.Left, 11);
            _os.Write(this.Top, 12);
            _os.Write(this.Show, 13);
            _os.Write(this.iSkin, 14);
            _os.Write(this.sGameCenterPipeName, 15);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iTokenType = _is.Read(this.iTokenType, 0, false);
            this.sToken = _is.Read(this.sToken, 1, false);
            this.sPipe = _is.Read(this.sPipe, 2, false);
            this.lUid = _is.Read(this.lUid, 3, false);
            this.sUa = _is.Read(this.sUa, 4, false);
            this.sOnceToken = _is.Read(this.sOnceToken, 5, false);
            this.sSignalType = _is.Read(this.sSignalType, 6, false);
            this.hHost = _is.Read(this.hHost, 7, false);
            this.Width = _is.Read(this.Width, 8, false);
            this.Height = _is.Read(this.Height, 9, false);
            this.Scale = _is.Read(this.Scale, 10, false);
            this.Left = _is.Read(this.Left, 11, false);
            this.Top = _is.Read(this.Top, 12, false);
            this.Show = _is.Read(this.Show, 13, false);
            this.iSkin = _is.Read(this.iSkin, 14, false);
            this.sGameCenterPipeName = _is.Read(this.sGameCenterPipeName, 15, false);
        }
    }

    public class IsLivingMessage : JceStruct
    {
        public int iLiving { get; set; }
        /// <summary>Whether the client's own living flag follows iLiving too.</summary>
        public bool bSetAnchorLiving { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iLiving, 0);
            _os.Write(this.bSetAnchorLiving, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iLiving = _is.Read(this.iLiving, 0, false);
            this.bSetAnchorLiving = _is.Read(this.bSetAnchorLiving, 1, false);
        }
    }

    /// <summary>
    /// The broadcaster's answer to an exit request: iLiving &gt; 0 while it is still live.
    /// </summary>
    public class IsAllowExitClient : JceStruct
    {
        public int iLiving { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iLiving, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iLiving = _is.Read(this.iLiving, 0, false);
        }
    }

    public class IMToUser : JceStruct
    {
        public long lUid { get; set; }
        public bool bSubscribe { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public bool bReOpenImWin { get; set; } = true;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.bSubscribe, 1);
            _os.Write(this.sNick, 2);
            _os.Write(this.sAvatar, 3);
            _os.Write(this.bReOpenImWin, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.bSubscribe = _is.Read(this.bSubscribe, 1, false);
            this.sNick = _is.Read(this.sNick, 2, false);
            this.sAvatar = _is.Read(this.sAvatar, 3, false);
            this.bReOpenImWin = _is.Read(this.bReOpenImWin, 4, false);
        }
    }

    /// <summary>Skin code under tag 0; sent both ways (ChangeSkinMessage in, SkinChangedMessage out).</summary>
    public class ChangeSkinMessage : JceStruct
    {
        public int iSkin { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSkin, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iSkin = _is.Read(this.iSkin, 0, false);
        }
    }

    public class SkinChangedMessage : ChangeSkinMessage
    {
    }

    public class AppShowMessage : JceStruct
    {
        public bool bShow { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bShow, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.bShow = _is.Read(this.bShow, 0, false);
        }
    }

    /// <summary>Placement of the broadcaster window: width, height, left, top.</summary>
    public class WndMessage : JceStruct
    {
        public double dW { get; set; }
        public double dH { get; set; }
        public double dL { get; set; }
        public double dT { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.dW, 0);
            _os.Write(this.dH, 1);
            _os.Write(this.dL, 2);
            _os.Write(this.dT, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.dW = _is.Read(this.dW, 0, false);
            this.dH = _is.Read(this.dH, 1, false);
            this.dL = _is.Read(this.dL, 2, false);
            this.dT = _is.Read(this.dT, 3, false);
        }
    }

    public class MoveMessage : JceStruct
    {
        public int iCode { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }
    }

    /// <summary>Messages that carry nothing but their type name.</summary>
    public class EmptyPipeMessage : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }
    }

    public class AppExitMessage : EmptyPipeMessage { }

    public class OldJiaoyouModuleStartMessage : EmptyPipeMessage { }

    public class ShowMainWndMsg : EmptyPipeMessage { }
}
