namespace MsgBus.LocalCenter
{
    /// <summary>
    /// A request to open the login window, with a result code. CenterInfo posts it Jce-encoded.
    /// </summary>
    public class ShowLoginWnd : Wup.Jce.JceStruct
    {
        public int iRet { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRet, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRet = _is.Read(iRet, 0, false);
        }
    }
}
